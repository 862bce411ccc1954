/*
 * Data from one card swipe; CardType is filled later by the tokenizer, not by the reader.
 */
using System;

namespace CCHandling
{
    public class CardInfo
    {
        public string EncryptedPayload { get; set; }
        public string BankId { get; set; }
        public string Last4Digits { get; set; }
        public string Name { get; set; }
        public DateTime Exp { get; set; }
        public string CardType { get; set; }
    }
}
