using System;

namespace Calranex.Uc.Clients.CcClient.Client.Util
{
    public class HyperlinkMatch
    {
        public HyperlinkMatch(string value, int index, int length, bool isEmail, bool hasProtocol)
        {
            // IsUrl and IsEmail are always opposites, so each match is exactly one kind.
            IsUrl = !isEmail;
            IsEmail = isEmail;
            HasProtocol = hasProtocol;
            Value = value;
            Index = index;
            Length = length;

            if (IsEmail)
            {
                Destination = "mailto:" + Value;
            }
            else
            {
                if (!HasProtocol)
                {
                    Destination = "http://" + Value;
                }
                else
                {
                    Destination = Value;
                }
            }
        }
        public bool IsUrl { get; private set; }
        public bool IsEmail { get; private set; }
        public bool HasProtocol { get; private set; }
        public string Value { get; private set; }
        public string Destination { get; private set; }
        public int Index { get; private set; }
        public int Length { get; private set; }
    }
}
