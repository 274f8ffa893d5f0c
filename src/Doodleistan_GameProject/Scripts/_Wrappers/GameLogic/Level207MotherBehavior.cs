/*
 * Level behavior that rewrites the pool board's rottweiler animation sequences while the mother
 * uses the pool ladder. When she enters, a WaitWatch step is put in front of all three sequences.
 * When she leaves, a flag is set, and at frame 49 the sequences are set without WaitWatch and the
 * rottweiler's controller is told to ignore one infinite loop.
 */
using System;

public class Level207MotherBehavior : ActorBehavior
{
	public Item Poolboard;
	bool mLeavingPoolLadder = false;

	internal override void PlayAnimation(string currentAnimation)
	{
		if (currentAnimation.Equals(AnimationState.MotherPoolLadderEnter.ToString()))
		{
			Poolboard.RottweilerUseAnimation = new AnimationState[] { AnimationState.WaitWatch, AnimationState.PoolDive, AnimationState.PoolGetOut };
			Poolboard.RottweilerUseTrickedAnimation = new AnimationState[] { AnimationState.WaitWatch, AnimationState.PoolSpring, AnimationState.PoolAwningFall, AnimationState.PoolGetOut };
			Poolboard.RottweilerUseTrickedLinkedAnimation = new AnimationState[] { AnimationState.WaitWatch, AnimationState.PoolSpring, AnimationState.CrashMother };
		}

		if (currentAnimation.Equals(AnimationState.MotherPoolLadderLeave.ToString()))
		{
			mLeavingPoolLadder = true;
		}
	}

	internal override void OnAdvanceFrame(int frameIndex)
	{
		// The flag makes this one-shot. It is cleared before the sequences change, so later passes
		// over frame 49 do nothing until the next ladder-leave animation.
		if (mLeavingPoolLadder && frameIndex == 49)
		{
			mLeavingPoolLadder = false;

			GameInfo.Instance.Rottweiler.AnimController.SetIgnoreInfiniteLoopOnce();

			Poolboard.RottweilerUseAnimation = new AnimationState[] { AnimationState.PoolDive, AnimationState.PoolGetOut };
			Poolboard.RottweilerUseTrickedAnimation = new AnimationState[] { AnimationState.PoolSpring, AnimationState.PoolAwningFall, AnimationState.PoolGetOut };
			Poolboard.RottweilerUseTrickedLinkedAnimation = new AnimationState[] { AnimationState.PoolSpring, AnimationState.CrashMother };
		}
	}
}
