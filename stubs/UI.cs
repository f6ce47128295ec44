// Stand-in for Unity UI's Image (UnityEngine.UI): only its color is used.
namespace UnityEngine.UI {

	public class Image : Behaviour {
		Color tint = Color.white;

		public Color color {
			get { return tint; }
			set {
				if (!tint.Equals (value)) World.Trace (name + " color " + value);
				tint = value;
			}
		}
	}
}
