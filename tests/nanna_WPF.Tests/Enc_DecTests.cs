/*
 * Runs Enc_Dec end to end: two encryption passes, then an outer decryption whose result holds the
 * version and roop that the inner decryption needs. Failures come back as returned strings, not
 * exceptions.
 */
namespace nanna_WPF.Tests
{
	public class Enc_DecTests
	{
		const string Password = "ぱすわーど123";

		//Encryption.To_Encryption と同じ呼び方で暗号化し、Decryption.To_Decryption と同じ呼び方で復号化する
		[Xunit.Fact]
		public void Encrypted_text_comes_back_through_the_decryption_page_calls()
		{
			string text = "秘密の文章です。\r\n二行目 Hello!";

			string Encrypto_value = nanna_WPF.Enc_Dec.OnceEncryptString(text, Password, nanna_WPF.Enc_Dec.VersionNo, nanna_WPF.Enc_Dec.rand_text, nanna_WPF.Enc_Dec.roop);
			string Second_Enc = nanna_WPF.Enc_Dec.SecondEncryptString(Encrypto_value, Password, nanna_WPF.Enc_Dec.VersionNo, nanna_WPF.Enc_Dec.rand_text, nanna_WPF.Enc_Dec.roop);

			// The outer pass gets DefaltVersionNo, because the real version is only read from its
			// result afterwards.
			string Decrypto_value = nanna_WPF.Enc_Dec.OnceDecryptString(Second_Enc, Password, nanna_WPF.Enc_Dec.DefaltVersionNo);
			string VersionNo = nanna_WPF.Enc_Dec.GetVersion(Decrypto_value);
			Xunit.Assert.Equal("00001.01", VersionNo);
			int roop = nanna_WPF.Enc_Dec.GetRoop(Decrypto_value);
			Xunit.Assert.Equal(321, roop);
			// The last three characters must be taken from rand_text.
			Xunit.Assert.Contains(Decrypto_value.Substring(Decrypto_value.Length - 3), nanna_WPF.Enc_Dec.rand_text);
			// Cutting off the final 14 characters removes the trailer, so only the body reaches
			// SecondDecryptString.
			Decrypto_value = Decrypto_value.Substring(0, Decrypto_value.Length - 14);

			Xunit.Assert.Equal(text, nanna_WPF.Enc_Dec.SecondDecryptString(Decrypto_value, Password, VersionNo, roop));
		}

		[Xunit.Fact]
		public void Errors_come_back_as_text()
		{
			string once = nanna_WPF.Enc_Dec.OnceEncryptString("秘密の文章", Password, nanna_WPF.Enc_Dec.VersionNo, nanna_WPF.Enc_Dec.rand_text, nanna_WPF.Enc_Dec.roop);

			//違うパスワード：失敗の文章からは roop が取れない（-9999 は ERROR-02 になる）
			string failed = nanna_WPF.Enc_Dec.OnceDecryptString(once, "ちがう", nanna_WPF.Enc_Dec.DefaltVersionNo);
			Xunit.Assert.Equal("復号化に失敗しました。文章とパスワードが合っているか確認して下さい！", failed);
			// For the failure message, GetRoop returns -9999 instead of throwing.
			Xunit.Assert.Equal(-9999, nanna_WPF.Enc_Dec.GetRoop(failed));
			Xunit.Assert.StartsWith("ERROR-02:", nanna_WPF.Enc_Dec.SecondDecryptString(once, Password, nanna_WPF.Enc_Dec.VersionNo, -9999));

			// Each kind of bad input has its own code: an unknown version gives ERROR-01 and a
			// wrong password gives ERROR-03.
			Xunit.Assert.StartsWith("ERROR-01:", nanna_WPF.Enc_Dec.SecondDecryptString(once, Password, "00002.01", 321));
			Xunit.Assert.StartsWith("ERROR-03:", nanna_WPF.Enc_Dec.SecondDecryptString(once, "ちがう", nanna_WPF.Enc_Dec.VersionNo, 321));
			// OnceEncryptString returns a plain "ERROR" for an unknown version.
			Xunit.Assert.Equal("ERROR", nanna_WPF.Enc_Dec.OnceEncryptString("秘密の文章", Password, "00002.01", nanna_WPF.Enc_Dec.rand_text, 321));
		}
	}
}
