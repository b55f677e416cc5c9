/*
 * Declares application settings as properties, each forwarding to an abstract getter and setter
 * pair: mode, database connection values, user, site, salt and main form placement. A subclass
 * supplies the storage by overriding every Access_ method, where the parameterless overload reads
 * and the one-argument overload writes. CheckForUpgrade and Save are also left to the subclass, so
 * when and where values are persisted depends entirely on its implementation.
 */
using System.Net.NetworkInformation;
using System.Drawing;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Runtime.CompilerServices;

namespace ExtCore {
	public abstract class ExtCore_Settings {
		public ExtCore_Settings( ExtCore_Context context ) {
			this.context=context; }
		public ExtCore_Context context;
		/// <summary>
		/// Each property body is just a call, so reading DBName twice calls Access_DBName twice;
		/// any caching must live in the subclass.
		/// </summary>
		public int AppMode { get { return Access_AppMode(); } set { Access_AppMode( value ); } }
		public string DBName { get { return Access_DBName(); } set { Access_DBName( value ); } }
		public string DBNameList { get { return Access_DBNameList(); } set { Access_DBNameList( value ); } }
		/// <summary>
		/// The password is exposed as raw bytes rather than a string, and how those bytes are
		/// produced is left to the subclass.
		/// </summary>
		public byte[] DBPassword { get { return Access_DBPassword(); } set { Access_DBPassword( value ); } }
		public string DBPort { get { return Access_DBPort(); } set { Access_DBPort( value ); } }
		public string DBSource { get { return Access_DBSource(); } set { Access_DBSource( value ); } }
		public string DBSourceList { get { return Access_DBSourceList(); } set { Access_DBSourceList( value ); } }
		public int EncryptionSalt { get { return Access_EncryptionSalt(); } set { Access_EncryptionSalt( value ); } }
		public string Site { get { return Access_Site(); } set { Access_Site( value ); } }
		public string User { get { return Access_User(); } set { Access_User( value ); } }
		public abstract int Access_AppMode();
		public abstract void Access_AppMode( int intValue );
		public abstract string Access_DBName();
		public abstract void Access_DBName( string strValue );
		public abstract string Access_DBNameList();
		public abstract void Access_DBNameList( string strValue );
		public abstract byte[] Access_DBPassword();
		public abstract void Access_DBPassword( byte[] bytes );
		public abstract string Access_DBPort();
		public abstract void Access_DBPort( string strValue );
		public abstract string Access_DBSource();
		public abstract void Access_DBSource( string strValue );
		/// <summary>
		/// This pair is declared setter-first, unlike the others; because the overloads differ by
		/// parameters, the order has no effect.
		/// </summary>
		public abstract void Access_DBSourceList( string strValue );
		public abstract string Access_DBSourceList();
		public abstract int Access_EncryptionSalt();
		public abstract void Access_EncryptionSalt( int intValue );
		public abstract string Access_Site();
		public abstract void Access_Site( string strValue );
		public abstract string Access_User();
		public abstract void Access_User( string strValue );
		public bool FormMaximized { get { return Access_FormMaximized(); } set { Access_FormMaximized( value ); } }
		public abstract bool Access_FormMaximized();
		public abstract void Access_FormMaximized( bool flgValue );
		/// <summary>
		/// Location and size use System.Drawing types; ExtCore_Point.ToString and Parse give a
		/// matching text form for a Point.
		/// </summary>
		public Point FormLocation { get { return Access_FormLocation(); } set { Access_FormLocation( value ); } }
		public abstract Point Access_FormLocation();
		public abstract void Access_FormLocation( Point point );
		public Size FormSize { get { return Access_FormSize(); } set { Access_FormSize( value ); } }
		public abstract Size Access_FormSize();
		public abstract void Access_FormSize( Size size );
		/// <summary>
		/// Both take no parameters and return nothing, so what checking and saving actually do is
		/// defined only by the subclass.
		/// </summary>
		public abstract void CheckForUpgrade();
		public abstract void Save(); } }
