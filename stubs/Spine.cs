// Stand-in for Spine's Unity runtime (Spine.Unity): a SkeletonGraphic whose animation finishes
// after about one second of frames while active; Initialize(true) restarts it.
namespace Spine.Unity
{
	public class SkeletonGraphic : UnityEngine.MonoBehaviour
	{
		public class TrackState { public bool bIsFinish; internal int frames; }

		public TrackState AnimationState = new TrackState();

		public void Initialize(bool overwrite) { AnimationState = new TrackState(); }

		void Update()
		{
			if (++AnimationState.frames >= 60) AnimationState.bIsFinish = true;
		}
	}
}
