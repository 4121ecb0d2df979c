/*
 * Asks for a password, checks it against a fixed value with a character-shifting comparison, and
 * on a match uses it to decrypt and print a Base64 AES ciphertext. The AES key is not the password
 * itself but the Base64 text of its space-separated hex byte dump.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

internal class Program
{
    private static bool CompareStrings(string s1, string s2)
    {
        string shiftedFirst = s1;
        string shiftedSecond = s2;
        // Adds one to each character's code, so "ab" becomes "bc"; both strings get the same
        // shift, so the result equals plain equality.
        for (int index = 0; index < shiftedFirst.Length; ++index)
            shiftedFirst = shiftedFirst.Substring(0, index) + ((char)((uint)shiftedFirst[index] + 1U)).ToString() + shiftedFirst.Substring(index + 1);
        for (int index = 0; index < shiftedSecond.Length; ++index)
            shiftedSecond = shiftedSecond.Substring(0, index) + ((char)((uint)shiftedSecond[index] + 1U)).ToString() + shiftedSecond.Substring(index + 1);
        return shiftedFirst == shiftedSecond;
    }

    private static string Decrypt(string cipherText, string key)
    {
        using (Aes aes = Aes.Create())
        {
            // The key text's length must be a valid AES size. An 8-byte input gives a 23-character
            // hex string, which becomes 32 Base64 characters, so the key is 32 bytes.
            aes.Key = Encoding.UTF8.GetBytes(key);
            // The IV is the first 16 bytes of the key.
            aes.IV = aes.Key.Take<byte>(16).ToArray<byte>();
            ICryptoTransform decryptor = aes.CreateDecryptor(aes.Key, aes.IV);
            using (MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(cipherText)))
            {
                using (CryptoStream cryptoStream = new CryptoStream((Stream)memoryStream, decryptor, CryptoStreamMode.Read))
                {
                    using (StreamReader streamReader = new StreamReader((Stream)cryptoStream))
                        return streamReader.ReadToEnd();
                }
            }
        }
    }

    private static void Main()
    {
        string cipherText = "RA8vMtO0IvYDBL4tBULduFrQyJN0XSAZyUoRXsS2jNuXSj8rrGiro5Pg0GW6DFXr";
        int checkValue = 375;
        string expectedPassword = "p@s$w0rD";
        Console.WriteLine("Input password: ");
        string input = Console.ReadLine() ?? "";
        // For example, input "ab" becomes "61 62".
        string hexInput = BitConverter.ToString(Encoding.Default.GetBytes(input)).Replace("-", " ");
        string key = Convert.ToBase64String(Encoding.Default.GetBytes(hexInput));
        if (!Program.CompareStrings(input, expectedPassword))
        {
            Console.WriteLine("Incorrect password.");
        }
        else
        {
            if (checkValue == 375)
            {
                Console.WriteLine(Program.Decrypt(cipherText, key));
                return;
            }
            Console.WriteLine("Incorrect password.");
        }
    }
}
