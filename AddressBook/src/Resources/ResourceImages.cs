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
			object obj2 = ResourceManager.GetObject(StringDecoder.DecodeBase64Text(""), resourceCulture);
			return (Bitmap)obj2;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
                ResourceManager manager = resourceManager;
                if (object.ReferenceEquals(manager, null))
                {
                    ResourceManager manager2 = new ResourceManager("", typeof(ResourceImages).Assembly);
                    resourceManager = manager2;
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
			object obj2 = ResourceManager.GetObject(StringDecoder.DecodeBase64Text("YwBvAG4AdABhAGMAdABfAGUAZABpAHQAXwAyADQA"), resourceCulture);
			return (Bitmap)obj2;
		}

		[SpecialName]
		internal static Bitmap ThirdBitmap()
		{
			object obj2 = ResourceManager.GetObject(StringDecoder.DecodeBase64Text(""), resourceCulture);
			return (Bitmap)obj2;
		}
	}
}
