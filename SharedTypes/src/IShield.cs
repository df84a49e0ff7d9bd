/*
 * Declares the licensing contract: registering a licensee, checks on license and trial state, days
 * left on trial, licensed user details and an ID.
 */
namespace SharedTypes
{
	public interface IShield
	{

		#region Set of public functions: interface
		bool Register( string licensee, string licPath );
		
		bool IsLicensePresent();

		bool IsTrialMode();

		bool IsTrialExpired();

		bool IsCodeSecured();

		int	DaysLeftOnTrial();
		#endregion // Set of public functions: interface

		#region Public proepties
		string	LicensedUser{get;}
		string	LicensedAddress{get;}
		#endregion

		string GetID();
	}

}
