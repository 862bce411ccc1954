using System;
using System.Collections.Generic;
using System.Text;
using ValviVik.CPPNativeProxy;
using Xunit;

namespace ValviVik.Tests
{
    // The radio link object the mobile server puts every packet through, and the password
    // option rule.
    public class RadioLinkTests
    {
        private class Client : ICRXClient
        {
            public readonly List<byte[]> Sent = new List<byte[]>();
            public void Write(byte[] pData, int nBytes) { Sent.Add(pData); }
        }

        [Fact]
        public void ARadioWithoutEncryptionIsAcceptedAndItsTextPassesUnchanged()
        {
            using (var crx = new CrxBase(new Client()))
            {
                Assert.NotEqual(5, crx.AcceptanceState);
                byte[] packet = new byte[64];
                byte[] text = Encoding.ASCII.GetBytes("L001 USER\r\n");
                Array.Copy(text, packet, text.Length);
                int count = text.Length;

                Assert.NotEqual(0, crx.AutoCryptServer(packet, ref count, packet.Length));
                Assert.Equal(5, crx.AcceptanceState);
                Assert.Equal(0, crx.fDynaCrypt);
                Assert.Equal(text.Length, count);
                Assert.Equal("L001 USER\r\n", Encoding.ASCII.GetString(packet, 0, count));

                int tooMany = 65;
                Assert.Equal(0, crx.AutoCryptServer(packet, ref tooMany, packet.Length));
            }
        }

        private class Passwords : PasswordManagerBase
        {
            public Passwords(EncryptionOption option) { _encrypt = option; }
        }

        [Fact]
        public void PasswordsStayAsTypedWhenTheOptionIsNone()
        {
            Assert.Equal("Secret", new Passwords(PasswordManagerBase.EncryptionOption.None).EncryptPassword("E1", "Secret"));
        }

        [Fact]
        public void EncodedPasswordsBelongToTheEmployeeAndKeepCaseOnlyWithEncryptedWithCase()
        {
            var encrypted = new Passwords(PasswordManagerBase.EncryptionOption.Encrypted);
            var withCase = new Passwords(PasswordManagerBase.EncryptionOption.EncryptedWithCase);
            string stored = encrypted.EncryptPassword("E100", "Secret");

            Assert.NotEqual("Secret", stored);
            Assert.Equal(stored, encrypted.EncryptPassword("e100", "SECRET"));
            Assert.NotEqual(stored, encrypted.EncryptPassword("E101", "Secret"));
            Assert.Equal(withCase.EncryptPassword("E100", "Secret"), encrypted.EncryptPassword("E100", "Secret", PasswordManagerBase.EncryptionOption.EncryptedWithCase));
            Assert.NotEqual(withCase.EncryptPassword("E100", "Secret"), withCase.EncryptPassword("E100", "SECRET"));
        }
    }
}
