/*
 * Checks the Encryption class, which wraps one input string and offers hashes, Triple DES and an
 * HMAC over it. The hash methods are found by name through reflection and compared with fixed hex
 * digests. The ciphertext is decrypted by a second instance built from it, and the HMAC is
 * compared with a fixed digest and across keys.
 */
using System;
using Core_Details_Android;
using Xunit;

namespace Tests
{
    public class EncryptionTests
    {
        [Theory]
        [InlineData("MD5", "900150983cd24fb0d6963f7d28e17f72")]
        [InlineData("SHA1", "a9993e364706816aba3e25717850c26c9cd0d89d")]
        [InlineData("SHA256", "ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad")]
        [InlineData("SHA384", "cb00753f45a35e8bb5a03d699ac65007272c32ab0eded1631a8b605a43ff5bed8086072ba1e7cc2358baeca134c825a7")]
        [InlineData("SHA512", "ddaf35a193617abacc417349ae20413112e6fa4e89a97ea20a9eeee64b55d39a2192992a274fc1a836ba3c23a3feebbd454d4423643ce80e2a9ac94fa54ca49f")]
        public void EachHashGivesTheKnownDigest(string hash, string digest)
        {
            Encryption enc = new Encryption("abc");
            // Each hash is looked up by its method name and called with no arguments; if a method
            // is renamed, GetMethod returns null and the test fails on Invoke.
            Assert.Equal(digest, (string)typeof(Encryption).GetMethod(hash).Invoke(enc, null));
        }

        [Fact]
        public void TripleDesRoundTripsWithItsKeyAndRefusesAnother()
        {
            // The text holds a space and a non-ASCII pound sign, so the round trip also covers
            // text encoding; decrypting with another key must throw.
            string cipher = new Encryption("Secret123 £").TripleDES_Encrypt("the key");
            Assert.Equal("Secret123 £", new Encryption(cipher).TripleDES_Decrypt("the key"));
            Exception wrong = Assert.Throws<Exception>(() => new Encryption(cipher).TripleDES_Decrypt("another key"));
            Assert.Contains("check that the key is correct", wrong.Message);
        }

        [Fact]
        public void HmacIsTheShaOneDigestUnderTheGivenKey()
        {
            // The expected value is 40 hex digits, the length of a SHA-1 digest.
            Assert.Equal("de7c9b85b8b78aa6bc8a7a36f70a90701c9db4d9", new Encryption("The quick brown fox jumps over the lazy dog").HMAC("key"));
            Assert.NotEqual(new Encryption("abc").HMAC("key"), new Encryption("abc").HMAC("another key"));
        }
    }
}
