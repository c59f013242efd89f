// Stand-in for the platform's credential decryption (a sign-in matter): the setting holds the secret in plain text.
namespace Braroro.Elvovia.TC.Libs.Abstractions.Util
{
    public interface ICrypter
    {
        string Decrypt(string cipherText);
    }

    /// <summary>Returns the text as it is.</summary>
    public class PlainCrypter : ICrypter
    {
        public string Decrypt(string cipherText) => cipherText;
    }
}
