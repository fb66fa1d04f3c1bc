using System;
using System.Collections;
using System.Text;

namespace GardeLin
{
    /// <summary>
    /// A MIME message. Only the type of an unused field of SaveData.
    /// </summary>
    public class Mime
    {
    }

    /// <summary>
    /// Base of the address kinds that can own a MailboxAddressCollection.
    /// </summary>
    public abstract class Address
    {
    }

    /// <summary>
    /// A group address; it owns the collection of its member mailboxes.
    /// </summary>
    public class GroupAddress : Address
    {
        private readonly MailboxAddressCollection m_pMembers;

        public GroupAddress()
        {
            m_pMembers = new MailboxAddressCollection();
            m_pMembers.SetOwner(this);
        }

        /// <summary>
        /// Called by a mailbox collection owned by this group when its members change;
        /// keeps the group's member collection owned by this group.
        /// </summary>
        internal void OnMembersChanged()
        {
            if (m_pMembers.GetOwner() != this)
            {
                m_pMembers.SetOwner(this);
            }
        }
    }

    /// <summary>
    /// A single mailbox: an optional display name and an e-mail address.
    /// </summary>
    public class MailboxAddress : Address
    {
        private readonly string m_DisplayName;
        private readonly string m_EmailAddress;

        private MailboxAddress(string displayName, string emailAddress)
        {
            m_DisplayName = displayName;
            m_EmailAddress = emailAddress;
        }

        /// <summary>
        /// Parses <c>"Name" &lt;user@host&gt;</c>, <c>Name &lt;user@host&gt;</c>,
        /// <c>&lt;user@host&gt;</c> or a bare <c>user@host</c>. Whitespace around the parts
        /// is trimmed and one pair of quotes around the name is removed.
        /// </summary>
        public static MailboxAddress Parse(string mailbox)
        {
            if (mailbox == null)
            {
                throw new ArgumentNullException(nameof(mailbox));
            }

            string text = mailbox.Trim();
            if (text.EndsWith(">"))
            {
                int start = text.LastIndexOf('<');
                if (start >= 0)
                {
                    string address = text.Substring(start + 1, text.Length - start - 2).Trim();
                    string name = text.Substring(0, start).Trim();
                    if (name.Length >= 2 && name[0] == '"' && name[name.Length - 1] == '"')
                    {
                        name = name.Substring(1, name.Length - 2);
                    }
                    return new MailboxAddress(name, address);
                }
            }
            return new MailboxAddress("", text);
        }

        /// <summary>
        /// <c>"Name" &lt;user@host&gt;</c> when there is a display name, else <c>&lt;user@host&gt;</c>;
        /// Parse reads either back to the same mailbox.
        /// </summary>
        public string MailboxString
        {
            get
            {
                if (m_DisplayName.Length > 0)
                {
                    return "\"" + m_DisplayName + "\" <" + m_EmailAddress + ">";
                }
                return "<" + m_EmailAddress + ">";
            }
        }
    }

    /// <summary>
    /// Text helpers.
    /// </summary>
    public static class TextUtils
    {
        /// <summary>
        /// Splits text at each splitChar that is outside double quotes. The parts keep their
        /// quotes and whitespace.
        /// </summary>
        public static string[] SplitQuotedString(string text, char splitChar)
        {
            ArrayList parts = new ArrayList();
            StringBuilder current = new StringBuilder();
            bool inQuotes = false;
            foreach (char c in text)
            {
                if (c == '"')
                {
                    inQuotes = !inQuotes;
                }
                if (c == splitChar && !inQuotes)
                {
                    parts.Add(current.ToString());
                    current.Length = 0;
                }
                else
                {
                    current.Append(c);
                }
            }
            parts.Add(current.ToString());
            return (string[])parts.ToArray(typeof(string));
        }
    }

    /// <summary>
    /// A header field whose value is followed by <c>; name=value</c> parameters,
    /// e.g. <c>Content-Type: text/plain; charset="utf-8"</c>.
    /// </summary>
    public class ParametizedHeaderField
    {
        private readonly string m_Name;
        private string m_Value;

        public ParametizedHeaderField(string name, string value)
        {
            m_Name = name;
            m_Value = value;
        }

        public string Name
        {
            get
            {
                return m_Name;
            }
        }

        public string Value
        {
            get
            {
                return m_Value;
            }
        }

        /// <summary>
        /// Reads the parameters after the first ';' of Value: names lower-cased and trimmed,
        /// values trimmed with surrounding quotes removed.
        /// </summary>
        internal Hashtable ParseParameters()
        {
            Hashtable parameters = new Hashtable();
            int start = m_Value.IndexOf(';');
            if (start < 0)
            {
                return parameters;
            }

            foreach (string part in TextUtils.SplitQuotedString(m_Value.Substring(start + 1), ';'))
            {
                if (part.Trim().Length == 0)
                {
                    continue;
                }
                int equals = part.IndexOf('=');
                string name = (equals < 0 ? part : part.Substring(0, equals)).Trim().ToLower();
                string value = equals < 0 ? "" : part.Substring(equals + 1).Trim();
                if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                {
                    value = value.Substring(1, value.Length - 2);
                }
                parameters[name] = value;
            }
            return parameters;
        }

        /// <summary>
        /// Sets Value to the part of value before its first ';' followed by
        /// <c>; name="value"</c> for each parameter.
        /// </summary>
        internal void StoreParameters(string value, Hashtable parameters)
        {
            int end = value.IndexOf(';');
            StringBuilder text = new StringBuilder(end < 0 ? value : value.Substring(0, end));
            foreach (DictionaryEntry parameter in parameters)
            {
                text.Append("; ").Append(parameter.Key).Append("=\"").Append(parameter.Value).Append('"');
            }
            m_Value = text.ToString();
        }
    }
}
