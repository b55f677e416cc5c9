using System;
using System.Reflection;
using System.Security.AccessControl;

using System.Runtime.Serialization.Json;
using ExtCore;

namespace TrlCore
{
#pragma warning disable IDE1006

	public static class TrlCore_Assembly
	{
		private static readonly AssemblyName _assemblyname = typeof(TrlCore_Assembly)
																	.Assembly.GetName();
		private static AssemblyName assemblyname
		{
			get { return _assemblyname; }
		}

		public static string AssemblyName { get { return assemblyname.FullName; } }
		public static string AssemblyVersion { get { return assemblyname.Version.ToString(); } }

		public static void ProcessReflection(ExtCore_Context context)
		{
			Type[] listtype = Assembly.GetAssembly
						(typeof(TrlCore_Assembly)).GetTypes();

			foreach ( Type type in listtype)
			{
				if ( type.GetCustomAttribute(typeof(SqlTableAttribute))!=null
						&& type.GetCustomAttribute(
								typeof(SqlTableGenericAttribute)) == null
						&& type.Name != "ExtCore_SqlTable_User")
				{
					var o = (ExtCore_SqlTable)
							Activator.CreateInstance(type, context);

					if ( o.VirtualDescriptorInfoList == null )
						o.CreateDescriptorInfoList();
				}
			}
		}
	}
}
