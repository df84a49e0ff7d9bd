using System;
using System.Drawing;
using System.Xml.Serialization;

namespace SharedTypes
{
	/// <summary>
	/// A font and its colour as XML attributes; it is loaded once a font has been set.
	/// </summary>
	public class XmlFont : ICloneable
	{
		public XmlFont()
		{
		}

		[XmlAttribute("Name")]
		public string		Name{ get; set; }

		[XmlAttribute("Size")]
		public float		Size{ get; set; }

		[XmlAttribute("Style")]
		public FontStyle	Style{ get; set; }

		[XmlAttribute("Color")]
		public int			Argb{ get; set; }

		public bool IsLoaded()
		{
			return !string.IsNullOrEmpty( Name );
		}

		public object Clone()
		{
			return MemberwiseClone();
		}

		[XmlIgnore]
		public Font Font
		{
			get { return IsLoaded() ? new Font( Name, Size, Style ) : null; }
			set
			{
				Name	= value.Name;
				Size	= value.Size;
				Style	= value.Style;
			}
		}

		[XmlIgnore]
		public Color Color
		{
			get { return IsLoaded() ? Color.FromArgb( Argb ) : SystemColors.WindowText; }
			set { Argb = value.ToArgb(); }
		}
	}
}
