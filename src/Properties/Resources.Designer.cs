using System.Reflection;
using System.ComponentModel;
using System.Resources;
using System.Globalization;
using System.Diagnostics;
using System.Drawing;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
namespace GardeLin.Properties
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), DebuggerNonUserCode]
	internal class Resources
	{
		
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		
		
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(Resources.resourceMan, null))
				{
					ResourceManager resourceManager = new ResourceManager("GardeLin.Properties.Resources", typeof(Resources).Assembly);
					Resources.resourceMan = resourceManager;
				}
				return Resources.resourceMan;
			}
		}

		
		
		
		
		
		
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return Resources.resourceCulture;
			}
			set
			{
				Resources.resourceCulture = value;
			}
		}

		
		
		
		
		internal static Bitmap about
		{
			get
			{
				object obj = Resources.ResourceManager.GetObject(ResourceStrings.LookupTable.GetString(30354), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		
		
		
		
		internal static Bitmap activate
		{
			get
			{
				object obj = Resources.ResourceManager.GetObject(ResourceStrings.LookupTable.GetString(30368), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		
		
		
		
		internal static Bitmap buy
		{
			get
			{
				object obj = Resources.ResourceManager.GetObject(ResourceStrings.LookupTable.GetString(30388), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		
		
		
		
		internal static Bitmap calendar
		{
			get
			{
				object obj = Resources.ResourceManager.GetObject(ResourceStrings.LookupTable.GetString(4176), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		
		
		
		
		internal static Bitmap contact
		{
			get
			{
				object obj = Resources.ResourceManager.GetObject(ResourceStrings.LookupTable.GetString(3132), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		
		
		
		
		internal static Bitmap Contacts
		{
			get
			{
				object obj = Resources.ResourceManager.GetObject(ResourceStrings.LookupTable.GetString(4042), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		
		
		
		
		internal static Bitmap exit
		{
			get
			{
				object obj = Resources.ResourceManager.GetObject(ResourceStrings.LookupTable.GetString(30398), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		
		
		
		
		internal static Bitmap Export
		{
			get
			{
				object obj = Resources.ResourceManager.GetObject(ResourceStrings.LookupTable.GetString(20406), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		
		
		
		
		internal static Bitmap header
		{
			get
			{
				object obj = Resources.ResourceManager.GetObject(ResourceStrings.LookupTable.GetString(30410), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		
		
		
		
		internal static Bitmap header1
		{
			get
			{
				object obj = Resources.ResourceManager.GetObject(ResourceStrings.LookupTable.GetString(30426), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		
		
		
		
		internal static Bitmap headerbg
		{
			get
			{
				object obj = Resources.ResourceManager.GetObject(ResourceStrings.LookupTable.GetString(30444), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		
		
		
		
		internal static Bitmap Help
		{
			get
			{
				object obj = Resources.ResourceManager.GetObject(ResourceStrings.LookupTable.GetString(30464), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		
		
		
		
		internal static Bitmap journal
		{
			get
			{
				object obj = Resources.ResourceManager.GetObject(ResourceStrings.LookupTable.GetString(4216), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		
		
		
		
		internal static Bitmap talrobex
		{
			get
			{
				object obj = Resources.ResourceManager.GetObject(ResourceStrings.LookupTable.GetString(30476), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		
		
		
		
		internal static Bitmap talrobex1
		{
			get
			{
				object obj = Resources.ResourceManager.GetObject(ResourceStrings.LookupTable.GetString(30496), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		
		
		
		
		internal static Bitmap Mails
		{
			get
			{
				object obj = Resources.ResourceManager.GetObject(ResourceStrings.LookupTable.GetString(21288), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		
		
		
		
		internal static Bitmap notes
		{
			get
			{
				object obj = Resources.ResourceManager.GetObject(ResourceStrings.LookupTable.GetString(6192), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		
		
		
		
		internal static Bitmap open
		{
			get
			{
				object obj = Resources.ResourceManager.GetObject(ResourceStrings.LookupTable.GetString(30518), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		
		
		
		
		internal static Bitmap pst_converter
		{
			get
			{
				object obj = Resources.ResourceManager.GetObject(ResourceStrings.LookupTable.GetString(30530), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		
		
		
		
		internal static Bitmap pst_converter1
		{
			get
			{
				object obj = Resources.ResourceManager.GetObject(ResourceStrings.LookupTable.GetString(30560), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		
		
		
		
		internal static Bitmap tasks
		{
			get
			{
				object obj = Resources.ResourceManager.GetObject(ResourceStrings.LookupTable.GetString(30592), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		
		
		
		
		
		
		
		internal Resources()
		{
		}
	}
}
