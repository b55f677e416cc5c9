/*
 * Reports the version identity of the assembly that contains TrlDesk_Assembly as strings: its full
 * name, its plain version, and three layouts of the four version parts. The AssemblyName is read
 * on first use and cached for later calls.
 */
using System;
using TrlCore;
using System.Reflection;

namespace TrlDeskNet
	{
	public class TrlDesk_Assembly
		{
		public TrlCore_Context context { get; set; }
		private AssemblyName _assemblyname;
		private AssemblyName assemblyname
			{
			get
				{
				if (_assemblyname == null)
					_assemblyname = typeof(TrlDesk_Assembly).Assembly.GetName();
				return _assemblyname;
				}
			}

		public string AssemblyName
			{
			get
				{
				return assemblyname.FullName;
				}
			}

		public string AssemblyVersion
			{
			get
				{
				return assemblyname.Version.ToString();
				}
			}

		public string AssemblyVersion_Format_0_0_0000_00000
			{
			get
				{
				Version version = assemblyname.Version;
				string str0 = version.Major.ToString() + "." + version.Minor.ToString() + "." + version.Build.ToString("0000") + "." + version.Revision.ToString("00000");
				return str0;
				}
			}

		public string AssemblyVersion_Format_0_0_0000_000
			{
			get
				{
				Version version = assemblyname.Version;
				string str0 = version.Major.ToString() + "." + version.Minor.ToString() + "." + version.Build.ToString("0000") + "." + version.Revision.ToString("000");
				return str0;
				}
			}

		public string AssemblyVersion_Format_0_0_zzz0_zzzz0
			{
			get
				{
				Version version = assemblyname.Version;
				string str0 = version.Major.ToString() + "." + version.Minor.ToString() + "." + version.Build.ToString("###0") + "." + version.Revision.ToString("####0");
				return str0;
				}
			}

		public TrlDesk_Assembly(TrlCore_Context context)
			{
			this.context = context;
			}
		}
	}
