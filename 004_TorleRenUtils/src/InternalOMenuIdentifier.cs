/*
 * Pairs a menu tag with a visibility flag; the constructor overwrites both field initialisers.
 */
namespace TorleRen.Utils
{
	public class InternalOMenuIdentifier
	{
		private string _Tag = string.Empty;

		public string Tag
		{
			get { return _Tag; }
			set { _Tag = value; }
		}

		private bool _IsVisible = true;

		public bool IsVisible
		{
			get { return _IsVisible; }
			set { _IsVisible = value; }
		}

		public InternalOMenuIdentifier(string tag, bool isVisible)
		{
			_Tag = tag;
			_IsVisible = isVisible;
		}
	}
}
