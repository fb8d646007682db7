using System;
using System.Windows.Forms;

class RegistrationValidator
{
	/// <summary>
	/// The string is hashed and accepted only if the hash exactly matches an entry in
	/// HashBlocklist.
	/// </summary>
	internal bool IsValidCode(string email, int registrationCode)
	{
		Md5Hasher sg = new Md5Hasher();
		string scrambled = sg.ComputeHashString(email);
		HashBlocklist list = new HashBlocklist();
		if(list.Contains(scrambled)) return true;
		return false;
	}


}

/// <summary>
/// The hashes of the registration codes that are accepted. No code is known, so the list holds
/// none and every code is refused.
/// </summary>
class HashBlocklist
{
	private string[] hashes = new string[0];

	internal bool Contains(string hash)
	{
		// Array.IndexOf uses string equality, so matching is ordinal and case-sensitive.
		return System.Array.IndexOf(hashes, hash) >= 0;
	}
}
