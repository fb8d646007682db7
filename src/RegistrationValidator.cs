using System;
using System.Windows.Forms;

class RegistrationValidator
{
	internal bool IsValidCode(string email, int registrationCode)
	{
		Md5Hasher sg = new Md5Hasher();
		string scrambled = sg.ComputeHashString(email);
		HashBlocklist list = new HashBlocklist();
		if(list.Contains(scrambled)) return true;
		return false;
	}


}
