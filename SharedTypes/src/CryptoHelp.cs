using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace SharedTypes
{
	public class CryptoHelpException : Exception
	{
		public CryptoHelpException( string message )
			:base( message )
		{
		}
	}

	/// <summary>
	/// Told how many bytes of how many are done.
	/// </summary>
	public delegate void CryptoProgressCallBack( long done, long total );

	/// <summary>
	/// Encrypts a file with a password: AES-256 in CBC mode, its key derived from the password with
	/// PBKDF2 and a random salt, and an HMAC-SHA256 over the encrypted text so that a wrong
	/// password or a damaged file is told apart. The file holds salt, IV, HMAC, then the text.
	/// </summary>
	public static class CryptoHelp
	{
		private const int SaltSize = 16;
		private const int Iterations = 10000;

		public static void EncryptFile( string inFile, string outFile, string password, CryptoProgressCallBack callback )
		{
			byte[] salt = new byte[SaltSize];
			using ( RandomNumberGenerator random = RandomNumberGenerator.Create() )
			{
				random.GetBytes( salt );
			}
			byte[] plain = File.ReadAllBytes( inFile );
			using ( Aes aes = CreateAes( password, salt ) )
			using ( HMACSHA256 hmac = CreateHmac( password, salt ) )
			{
				aes.GenerateIV();
				byte[] cipher = aes.CreateEncryptor().TransformFinalBlock( plain, 0, plain.Length );
				using ( FileStream output = File.Create( outFile ) )
				{
					output.Write( salt, 0, salt.Length );
					output.Write( aes.IV, 0, aes.IV.Length );
					byte[] mac = hmac.ComputeHash( cipher );
					output.Write( mac, 0, mac.Length );
					output.Write( cipher, 0, cipher.Length );
				}
			}
			if ( callback != null )
			{
				callback( plain.Length, plain.Length );
			}
		}

		public static void DecryptFile( string inFile, string outFile, string password, CryptoProgressCallBack callback )
		{
			byte[] data = File.ReadAllBytes( inFile );
			if ( data.Length < SaltSize + 16 + 32 )
			{
				throw new CryptoHelpException( "The file is not an encrypted file" );
			}
			byte[] salt = data.Take( SaltSize ).ToArray();
			using ( Aes aes = CreateAes( password, salt ) )
			using ( HMACSHA256 hmac = CreateHmac( password, salt ) )
			{
				aes.IV = data.Skip( SaltSize ).Take( 16 ).ToArray();
				byte[] mac = data.Skip( SaltSize + 16 ).Take( 32 ).ToArray();
				byte[] cipher = data.Skip( SaltSize + 48 ).ToArray();
				if ( !hmac.ComputeHash( cipher ).SequenceEqual( mac ) )
				{
					throw new CryptoHelpException( "Wrong password, or the file is damaged" );
				}
				byte[] plain = aes.CreateDecryptor().TransformFinalBlock( cipher, 0, cipher.Length );
				File.WriteAllBytes( outFile, plain );
				if ( callback != null )
				{
					callback( plain.Length, plain.Length );
				}
			}
		}

		private static Aes CreateAes( string password, byte[] salt )
		{
			Aes aes = Aes.Create();
			aes.Key = DeriveKey( password, salt, 0 );
			return aes;
		}

		private static HMACSHA256 CreateHmac( string password, byte[] salt )
		{
			return new HMACSHA256( DeriveKey( password, salt, 1 ) );
		}

		/// <summary>
		/// Two independent 32-byte keys from one derivation: 0 for the cipher, 1 for the HMAC.
		/// </summary>
		private static byte[] DeriveKey( string password, byte[] salt, int index )
		{
			using ( Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes( password, salt, Iterations ) )
			{
				return derive.GetBytes( 64 ).Skip( 32 * index ).Take( 32 ).ToArray();
			}
		}
	}
}
