using UnityEngine;
using Xunit;

public class CarouselTests : SceneTest
{
	[Fact]
	public void ASwipeTurnsItsCarouselOneSlotAndItSettlesThere()
	{
		var up = new GameObject("Up").AddComponent<Up_Rotation>();
		var down = new GameObject("Down").AddComponent<Down_Rotation>();
		Host.Frame();

		// A swipe to the left in the top half: one slot, however far the finger goes on.
		Touch(TouchPhase.Began, 600, 1000);
		Touch(TouchPhase.Moved, 500, 1000, -100, 0);
		Touch(TouchPhase.Moved, 400, 1000, -100, 0);
		Touch(TouchPhase.Ended, 400, 1000);
		Assert.Equal(72, up.targetRotation.y);
		Assert.NotEqual(72, up.transform.localEulerAngles.y);
		Host.Run(1);
		Assert.Equal(72, up.transform.localEulerAngles.y);

		// Two swipes to the right pass 0 and wrap to 288, the short way round.
		Swipe(400, 1000, 100, 0);
		Swipe(400, 1000, 100, 0);
		Host.Run(1);
		Assert.Equal(288, up.targetRotation.y);
		Assert.Equal(288, up.transform.localEulerAngles.y);
		Assert.Equal(0, down.targetRotation.y);

		// The lower band turns the companions; the bottom tenth and vertical swipes turn nothing.
		Swipe(400, 400, -100, 0);
		Swipe(400, 100, -100, 0);
		Swipe(400, 400, 20, 100);
		Host.Run(1);
		Assert.Equal(72, down.transform.localEulerAngles.y);
		Assert.Equal(288, up.transform.localEulerAngles.y);

		up.SendMessage("Off");
		Swipe(400, 1000, -100, 0);
		Assert.Equal(288, up.targetRotation.y);
	}
}
