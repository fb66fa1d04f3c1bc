// SKELETON: signatures only; to be filled in.
using System;
using System.Collections;

namespace GardeLin
{
    public class Mime
    {
    }

    public abstract class Address
    {
    }

    public class GroupAddress : Address
    {
        internal void OnMembersChanged() { throw new NotImplementedException(); }
    }

    public class MailboxAddress : Address
    {
        public static MailboxAddress Parse(string mailbox) { throw new NotImplementedException(); }
        public string MailboxString { get { throw new NotImplementedException(); } }
    }

    public static class TextUtils
    {
        public static string[] SplitQuotedString(string text, char splitChar) { throw new NotImplementedException(); }
    }

    public class ParametizedHeaderField
    {
        public string Name { get { throw new NotImplementedException(); } }
        public string Value { get { throw new NotImplementedException(); } }
        internal Hashtable ParseParameters() { throw new NotImplementedException(); }
        internal void StoreParameters(string value, Hashtable parameters) { throw new NotImplementedException(); }
    }
}
