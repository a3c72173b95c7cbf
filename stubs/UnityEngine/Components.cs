// Stand-in for the Unity engine: the animator, text, sound and UI components that the scripts use.
// No animation, text or sound asset exists here, so they only keep what they are told.

namespace UnityEngine {

	public class AnimationClip : Object {
	}

	public struct AnimatorClipInfo {
		public AnimationClip clip { get; internal set; }
	}

	public class Animator : Component {
		string clipName = "idle";

		public void SetTrigger (string name) { clipName = name; } // Sem animações, o clipe atual leva o nome do último gatilho.
		public void ResetTrigger (string name) { }

		public AnimatorClipInfo[] GetCurrentAnimatorClipInfo (int layerIndex) {
			return new AnimatorClipInfo[] { new AnimatorClipInfo { clip = new AnimationClip { name = clipName } } };
		}
	}

	public class TextMesh : Component {
		public float characterSize = 1;
		public string text;
	}

	public class AudioSource : Component {
		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; } // Nenhum som sai daqui.
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}
}
