// Replacement for IPAddressControlLib's IPAddressControl: a text box holding a dotted quad ("a.b.c.d"),
// with only the members this program uses.
using System;
using System.Windows.Forms;

namespace IPAddressControlLib
{
	public class IPAddressControl : TextBox
	{
		public bool AllowInternalTab { get; set; }
		public bool AutoHeight { get; set; }

		public byte[] GetAddressBytes()
		{
			byte[] bytes = new byte[4];
			string[] fields = Text.Split('.');
			for (int i = 0; i < 4 && i < fields.Length; i++)
				byte.TryParse(fields[i].Trim(), out bytes[i]);
			return bytes;
		}

		public void SetAddressBytes(byte[] bytes)
		{
			Text = string.Format("{0}.{1}.{2}.{3}", bytes[0], bytes[1], bytes[2], bytes[3]);
		}
	}
}
