namespace Resources
{
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.Globalization;
	using System.Resources;
	using System.Runtime.CompilerServices;


	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), DebuggerNonUserCode]
	internal class ResourceImages
	{
		private static ResourceManager resourceManager;
		private static CultureInfo resourceCulture;

		internal ResourceImages()
		{
		}

		[SpecialName]
		internal static Bitmap FirstBitmap()
		{
			return (Bitmap)ResourceManager.GetObject(StringDecoder.DecodeBase64Text(""), resourceCulture);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
                if (object.ReferenceEquals(resourceManager, null))
                {
                    resourceManager = new ResourceManager("", typeof(ResourceImages).Assembly);
                }
                return resourceManager;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		[SpecialName]
		internal static Bitmap SecondBitmap()
		{
			return (Bitmap)ResourceManager.GetObject(StringDecoder.DecodeBase64Text("YwBvAG4AdABhAGMAdABfAGUAZABpAHQAXwAyADQA"), resourceCulture);
		}

		[SpecialName]
		internal static Bitmap ThirdBitmap()
		{
			return (Bitmap)ResourceManager.GetObject(StringDecoder.DecodeBase64Text(""), resourceCulture);
		}
	}
}
