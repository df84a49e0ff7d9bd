/*
 * Keeps process-wide license state in static fields behind plain get/set properties. Loading a
 * license from bytes or a file, reactivation, confirmation-code checks and invalidation are passed
 * to handlers that other code attaches through events. With no handler attached, each of these
 * returns false or an empty string, or does nothing. Factory and Protector build one shared
 * Protector that reads these properties to report license presence and trial expiry.
 * CreateProtector must finish before GetProtector returns anything but null, and GetProtector
 * waits about five seconds for it.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Runtime.CompilerServices;
public partial class LicenseManager
{
	private static bool licensed = false;
	private static bool evaluationLockEnabled = false;
	private static bool expirationDateLockEnabled = false;
	private static bool numberOfUsesLockEnabled = false;
	private static bool numberOfInstancesLockEnabled = false;
	private static bool hardwareLockEnabled = false;
	private static int evaluationTime = 0;
	private static int evaluationTimeCurrent = 0;
	private static string hardwareId = "####-####-####-####-####";
	private static string licenseHardwareId = "####-####-####-####-####";
	private static int numberOfUses = 1;
	private static int numberOfInstances = 0;
	private static int numberOfUsesCurrent = 1;
	private static EvaluationType evaluationType = EvaluationType.Trial_Days;
	/// <summary>
	/// Defaults to the local time at which the class is first initialized, not to a fixed date.
	/// </summary>
	private static System.DateTime expirationDate = DateTime.Now;
	private static System.Collections.SortedList keyValueList = new System.Collections.SortedList();
	private static byte[] license = new byte[]{};
	public delegate bool CheckConfirmationCodeEventHandler(string harwareID, string confirmationCode);
	public delegate string InvalidateLicenseEventHandler();
	
	/// <summary>
	/// Private, so the class is only used through its static members.
	/// </summary>
	private LicenseManager()
	{
	}
	private static InvalidateLicenseEventHandler invalidateLicenseHandler;
	public static event InvalidateLicenseEventHandler InvalidateLicenseEvent
	{
	    // Synchronized on a static accessor locks on the type, so concurrent subscribers do not
	    // overwrite each other's additions.
	    [MethodImpl(MethodImplOptions.Synchronized)]
	    add
	    {
	        invalidateLicenseHandler += value;
	    }
	    [MethodImpl(MethodImplOptions.Synchronized)]
	    remove
	    {
	        invalidateLicenseHandler -= value;
	    }
	}
	/// <summary>
	/// With several handlers attached, all of them run and the last one's string is returned; with
	/// none the result is empty.
	/// </summary>
	public static string InvalidateLicense()
	{
	    if (invalidateLicenseHandler != null)
	    {
	        return invalidateLicenseHandler();
	    }
		return "";
	}
	private static CheckConfirmationCodeEventHandler checkConfirmationCodeHandler;
	public static event CheckConfirmationCodeEventHandler CheckConfirmationCodeEvent
	{
	    [MethodImpl(MethodImplOptions.Synchronized)]
	    add
	    {
	        checkConfirmationCodeHandler += value;
	    }
	    [MethodImpl(MethodImplOptions.Synchronized)]
	    remove
	    {
	        checkConfirmationCodeHandler -= value;
	    }
	}
	/// <summary>
	/// The &amp;&amp; short-circuits to false when nothing is attached; with several handlers only
	/// the last one's result counts.
	/// </summary>
	public static bool CheckConfirmationCode(string harwareID, string confirmationCode)
	{
	    return checkConfirmationCodeHandler != null && checkConfirmationCodeHandler(harwareID, confirmationCode);
	}
	private static LoadLicenseEventHandler loadLicenseHandler;
	public static event LoadLicenseEventHandler LoadLicenseEvent
	{
	    [MethodImpl(MethodImplOptions.Synchronized)]
	    add
	    {
	        loadLicenseHandler += value;
	    }
	    [MethodImpl(MethodImplOptions.Synchronized)]
	    remove
	    {
	        loadLicenseHandler -= value;
	    }
	}
	/// <summary>
	/// Hands the bytes to every attached handler; with none, nothing happens and Licensed keeps its
	/// value.
	/// </summary>
	public static void LoadLicense(byte[] license)
	{
	    if (loadLicenseHandler != null)
	    {
	        loadLicenseHandler(license);
	    }
	}
	private static ReactivateLicenseEventHandler reactivateLicenseHandler;
	public static event ReactivateLicenseEventHandler ReactivateLicenseEvent
	{
	    [MethodImpl(MethodImplOptions.Synchronized)]
	    add
	    {
	        reactivateLicenseHandler += value;
	    }
	    [MethodImpl(MethodImplOptions.Synchronized)]
	    remove
	    {
	        reactivateLicenseHandler -= value;
	    }
	}
	/// <summary>
	/// Returns false with no handler; with several, the last handler's result decides.
	/// </summary>
	public static bool ReactivateLicense(string code)
	{
	    return reactivateLicenseHandler != null && reactivateLicenseHandler(code);
	}
	/// <summary>
	/// The file is opened only when a handler is attached, so with none even a missing path raises
	/// no exception.
	/// </summary>
	public static void LoadLicense(string filename)
	{
	    if (loadLicenseHandler != null)
	    {
	        FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
			// The buffer is sized to the whole file, so the license is passed on as one array.
			byte[] license = new byte[fs.Length];
			fs.Read(license, 0, license.Length);
			fs.Close();
			// Calls the byte-array overload, which checks again for a handler before passing the
			// data on.
			LoadLicense(license);
		}
	}
	/// <summary>
	/// Protector.Register reads this right after LoadLicense, so whatever the load handler leaves
	/// here decides registration.
	/// </summary>
	public static bool Licensed
	{
		get
		{
			return licensed;
		}
		set
		{
			licensed = value;
		}
	}
	public static string HardwareID
	{
		get
		{
			return hardwareId;
		}
		set
		{
			hardwareId = value;
		}
	}
	
	public static string License_HardwareID
	{
		get
		{
			return licenseHardwareId;
		}
		set
		{
			licenseHardwareId = value;
		}
	}
    
	public static bool Evaluation_Lock_Enabled
	{
		get
		{
			return evaluationLockEnabled;
		}
		set
		{
			evaluationLockEnabled = value;
		}
	}
	public static bool Expiration_Date_Lock_Enable
	{
		get
		{
			return expirationDateLockEnabled;
		}
		set
		{
			expirationDateLockEnabled = value;
		}
	}
	public static bool Number_Of_Uses_Lock_Enable
	{
		get
		{
			return numberOfUsesLockEnabled;
		}
		set
		{
			numberOfUsesLockEnabled = value;
		}
	}
	public static bool Number_Of_Instances_Lock_Enable
	{
		get
		{
			return numberOfInstancesLockEnabled;
		}
		set
		{
			numberOfInstancesLockEnabled = value;
		}
	}
	
	public static bool Hardware_Lock_Enabled
	{
		get
		{
			return hardwareLockEnabled;
		}
		set
		{
			hardwareLockEnabled = value;
		}
	}
	
	/// <summary>
	/// Protector treats zero as unprotected, so IsTrialExpired then always returns false.
	/// </summary>
	public static int Evaluation_Time
	{
		get
		{
			return evaluationTime;
		}
		set
		{
			evaluationTime = value;
		}
	}
	
	/// <summary>
	/// Expiry needs this to exceed Evaluation_Time: with a limit of 30, a value of 30 is not
	/// expired but 31 is.
	/// </summary>
	public static int Evaluation_Time_Current
	{
		get
		{
			return evaluationTimeCurrent;
		}
		set
		{
			evaluationTimeCurrent = value;
		}
	}
	public static int Number_Of_Uses_Current
	{
		get
		{
			return numberOfUsesCurrent;
		}
		set
		{
			numberOfUsesCurrent = value;
		}
	}
	
	public static int Number_Of_Uses
	{
		get
		{
			return numberOfUses;
		}
		set
		{
			numberOfUses = value;
		}
	}
	
	public static int Number_Of_Instances
	{
		get
		{
			return numberOfInstances;
		}
		set
		{
			numberOfInstances = value;
		}
	}
	
	public static EvaluationType Evaluation_Type
	{
		get
		{
			return evaluationType;
		}
		set
		{
			evaluationType = value;
		}
	}
	
	/// <summary>
	/// The getter hands out the stored array itself, so changes to its elements change the shared
	/// license bytes.
	/// </summary>
	public static byte[] License
	{
		get
		{
			return license;
		}
		set
		{
			license = value;
		}
	}
	public static System.DateTime Expiration_Date
	{
		get
		{
			return expirationDate;
		}
		set
		{
			expirationDate = value;
		}
	}
	
	
	public static System.Collections.SortedList KeyValueList
	{
		get
		{
			return keyValueList;
		}
		set
		{
			keyValueList = value;
		}
	}
}


namespace Shield
{
	using System;
	using System.IO;
	using Microsoft.Win32;
	using System.Collections;
	using System.Collections.Generic;
	using System.Security.Cryptography;
	using System.Threading;
	using System.Windows.Forms;
	using SharedTypes;
	
	
	public class Factory : IDynamicObjectFactory
	{
		static Factory()
		{
			NativeInterop.EnsureNativeLibrary();
		}
		/// <summary>
		/// The match is an ordinal, case-sensitive comparison with a decoded constant. A match
		/// creates and initializes the shared Protector. Any other name goes to GetProtector, which
		/// may block for up to about five seconds and return null.
		/// </summary>
		public object GetClassInstance(string className)
		{
			if (string.Equals(className, NativeInterop.DecodeBase64Unicode("YwByAGUAYQB0AG8AcgA=")))
			{
				return Shield.Protector.CreateProtector();   
			}
			return Shield.Protector.GetProtector();
		}
	}
	
	
	public class Protector : IShield
	{
		/// <summary>
		/// initialized becomes true only after Initialize returns, and GetProtector waits on that
		/// flag rather than on this field.
		/// </summary>
		private static Protector instance = null;
		
		private static bool initialized = false;
		
		private string licensedUser = string.Empty;
		private string licensedAddress = string.Empty;
		private bool licenseFilePresent = false;
		
		public Protector()
		{
		}
		static Protector()
		{
			NativeInterop.EnsureNativeLibrary();
		}
		
		public static Protector CreateProtector()
		{
			// The body runs at most once, since instance is non-null after the first pass; later
			// calls return the existing object without initializing it again.
			while (instance == null)
			{
				instance = new Protector();
				instance.Initialize();
				initialized = true;
			}
			return instance;
		}
		
		public static Protector GetProtector()
		{
			if (!WaitForInitialization())
			{
				return null;
			}
			return instance;
		}
		/// <summary>
		/// Returns the same constant, decoded from embedded Base64, on every call.
		/// </summary>
		public string GetID()
		{
			return NativeInterop.DecodeBase64Unicode("MgAzAGMAOABmAGsAagAgAGUAZgAyAD0AMwAxAC0AMgAwAHAAMwAzADQAcgA5AHIA");
		}
		
		/// <summary>
		/// The license at licPath is loaded before the name is checked, so an empty name still
		/// triggers a load but then returns false. On success the name is stored in the registry
		/// and the license file is copied over any earlier copy in the user path. Copy errors are
		/// ignored, and true is returned even if the marker file cannot be created.
		/// </summary>
		public bool Register(string licensee, string licPath)
		{
			LicenseManager.LoadLicense(licPath);
			if (!LicenseManager.Licensed)
			{
				return false;
			}
			if (licensee.Length == 0)
			{
				return false;
			}
			licensedUser = licensee;
			SaveLicensee(licensee);
			string path = SharedTypes.FileUtils.GetUserPath(NativeInterop.DecodeBase64Unicode("bABpAGMALgBsAGkAYwBlAG4AcwBlAA=="));
			try
			{
				File.Copy(licPath, path, true);
			}
			catch
			{
			}
			licenseFilePresent = CreateMarkerFile();
			return true;
		}
		/// <summary>
		/// True only when a license is loaded and the marker file was found at startup or created
		/// by Register.
		/// </summary>
		public bool IsLicensePresent()
		{
			if (LicenseManager.Licensed)
			{
				return licenseFilePresent;
			}
			return false;
		}
		/// <summary>
		/// Without a license this returns whether the trial has expired, so an unexpired trial
		/// gives false; with a license it is always false.
		/// </summary>
		public bool IsTrialMode()
		{
			if (!IsLicensePresent())
			{
				return IsTrialExpired();
			}
			return false;
		}
		public bool IsCodeSecured()
		{
			// Any nonzero value, negative included, counts as protected.
			if (LicenseManager.Evaluation_Time != 0)
			{
				return true;
			}
			
			return false;
		}
		
		public bool IsTrialExpired()
		{
			if (!IsCodeSecured())
			{
				return false;
			}
			int evaluationTime = LicenseManager.Evaluation_Time;
			int currentTime = LicenseManager.Evaluation_Time_Current;
			return currentTime > evaluationTime;
		}
		
		public int DaysLeftOnTrial()
		{
			
			// Clamped at zero: 30 − 12 gives 18, and 30 − 35 gives 0. There is no IsCodeSecured
			// check, so a zero limit also gives 0.
			int i = LicenseManager.Evaluation_Time - LicenseManager.Evaluation_Time_Current;
			if (i < 0)
			{
				i = 0;
			}
			return i;
		}
		
		
		public string LicensedUser
		{
			get
			{
				return this.licensedUser;
			}
		}
		public string LicensedAddress
		{
			get
			{
				return this.licensedAddress;
			}
		}
		
		
		/// <summary>
		/// Without the marker file, no license is loaded and licenseFilePresent stays false.
		/// Otherwise the license is loaded from the user path, and the licensee name is read only
		/// if loading left Licensed true.
		/// </summary>
		private void Initialize()
		{
			licenseFilePresent = MarkerFileExists();
			if (!licenseFilePresent)
			{
				return;
			}
			LicenseManager.LoadLicense(SharedTypes.FileUtils.GetUserPath(NativeInterop.DecodeBase64Unicode("")));
			if (LicenseManager.Licensed)
			{
				LoadLicensee();
			}
		}
		
		
		private void LoadLicensee()
		{
			RegistryKey registryKey = Registry.CurrentUser;
			registryKey = registryKey.OpenSubKey(NativeInterop.DecodeBase64Unicode("UwBvAGYAdAB3AGEAcgBlAFwATABhAHMAdABpAG4AYwBoAFwAZQBhAHMAeQAgAFAAQwAgAHQAZQB4AHQAaQBuAGcA"));
			// OpenSubKey returns null for a missing key, and licensedUser then stays empty.
			if (registryKey != null)
			{
				licensedUser = registryKey.GetValue(NativeInterop.DecodeBase64Unicode("TABpAGMAZQBuAHMAZQBlAA==")).ToString();
			}
		}
		
		
		private void SaveLicensee(string licensee)
		{
			RegistryKey currentUser = Registry.CurrentUser;
			// Uses the same key and value names as LoadLicensee, so a saved name is read back
			// there on the next start. CreateSubKey opens the key for writing, creating it if
			// needed.
			RegistryKey registryKey = currentUser.CreateSubKey(NativeInterop.DecodeBase64Unicode("UwBvAGYAdAB3AGEAcgBlAFwATABhAHMAdABpAG4AYwBoAFwAZQBhAHMAeQAgAFAAQwAgAHQAZQB4AHQAaQBuAGcA"));
			if (registryKey != null)
			{
				registryKey.SetValue(NativeInterop.DecodeBase64Unicode("TABpAGMAZQBuAHMAZQBlAA=="), licensee);
			}
		}
		
		
		private bool MarkerFileExists()
		{
			try
			{
				// File.Open with only a mode asks for read-write access, so a missing, locked or
				// read-only file all count as absent.
				File.Open(GetMarkerFilePath(), FileMode.Open).Close();
				return true;
			}
			catch
			{
				return false;
			}
		}
		
		
		private bool CreateMarkerFile()
		{
			try
			{
				// File.Create truncates an existing file to zero length, so the marker holds no
				// data; any failure returns false.
				File.Create(GetMarkerFilePath()).Close();
				return true;
			}
			catch
			{
				return false;
			}
		}
		
		
		private string GetMarkerFilePath()
		{
			// The file name is built from HardwareID, so a different hardware id makes a different
			// marker file get checked.
			return SharedTypes.FileUtils.GetUserPath(LicenseManager.HardwareID + NativeInterop.DecodeBase64Unicode(""));
		}
		
		
		private static bool WaitForInitialization()
		{
			// Polls every 200 ms at most 25 times, so it gives up after 25 × 200 = 5000 ms. If
			// already initialized, it returns true without sleeping.
			int num = 25;
			int millisecondsTimeout = 200;
			while (!initialized)
			{
				System.Threading.Thread.Sleep(millisecondsTimeout);
				if (--num == 0)
				{
					return false;
				}
			}
			return true;
		}
	}
}
