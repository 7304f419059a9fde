using UnityEngine;

///<summary>
/// Classe para virar uma carta e ficar sempre de frente para a camera
///</summary>
public class FlipCard : MonoBehaviour {
public Vector2 distanceLimits;//Limites do angulo da carta em relacao a diferenca da distancia da camera
    
	/// <summary>
	/// Card angle follows distance to the main camera along z: at or past distanceLimits.y it shows
	/// 0 degrees, below distanceLimits.x it shows 180.
	/// </summary>
	void Update () {
		/* pega a distancia da carta em relacao a camera */
		float distance = Mathf.Abs(Camera.main.transform.position.z - transform.position.z);
		
		if (distance >= distanceLimits.y) {//Se a distancia for maior que o limite
		        transform.eulerAngles = Vector3.zero;
		    } else if (distance < distanceLimits.x) {//Se for menor que o inicio do limite
		        transform.eulerAngles = new Vector3(0,180,0);
		    } else {
		        // Linear blend between the limits: with limits (2, 6) and distance 4, the angle is
		        // (2-4)*180/4+180 = 90.
		        float distanceRotation = ((distanceLimits.x - distance)*180/(distanceLimits.y - distanceLimits.x)+180);
		        transform.eulerAngles = new Vector3(0,distanceRotation,0);//Coloca o angulo na carta
		    }
	}//End Update
}//End Class FlipCard
