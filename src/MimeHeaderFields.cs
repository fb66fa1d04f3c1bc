using System;
using System.Collections;
using System.Text;

namespace GardeLin
{
	/// <summary>
	/// Holds no parameters of its own. Every member reparses the owning field's Value, so the
	/// collection always matches the field's current text. Every change is written straight back
	/// into that Value.
	/// </summary>
	public class HeaderFieldParameterCollection : IEnumerable
	{
		private ParametizedHeaderField m_pHeaderField;

		internal HeaderFieldParameterCollection(ParametizedHeaderField headerField)
		{
			this.m_pHeaderField = headerField;
		}

		public void Add(string parameterName, string parameterValue)
		{
			// Names are lower-cased here and by ParseParameters, so "Charset" and "charset" are
			// the same parameter.
			parameterName = parameterName.ToLower();
			Hashtable hashtable = m_pHeaderField.ParseParameters();
			if (!hashtable.ContainsKey(parameterName))
			{
				hashtable.Add(parameterName, parameterValue);
				m_pHeaderField.StoreParameters(m_pHeaderField.Value, hashtable);
				return;
			}
			// A name that is already present throws instead of being replaced; the indexer setter
			// is what replaces a value.
			throw new Exception(ResourceStrings.LookupTable.GetString(30034) + m_pHeaderField.Name + ResourceStrings.LookupTable.GetString(30066) + parameterName + ResourceStrings.LookupTable.GetString(30096));
		}

		public void Remove(string parameterName)
		{
			parameterName = parameterName.ToLower();
			Hashtable hashtable = m_pHeaderField.ParseParameters();
			// Removing an absent name leaves Value untouched.
			if (hashtable.ContainsKey(parameterName))
			{
				hashtable.Remove(parameterName);
				m_pHeaderField.StoreParameters(m_pHeaderField.Value, hashtable);
			}
		}

		public void Clear()
		{
			Hashtable hashtable = m_pHeaderField.ParseParameters();
			hashtable.Clear();
			m_pHeaderField.StoreParameters(m_pHeaderField.Value, hashtable);
		}

		public bool Contains(string parameterName)
		{
			parameterName = parameterName.ToLower();
			Hashtable hashtable = m_pHeaderField.ParseParameters();
			return hashtable.ContainsKey(parameterName);
		}

		public IEnumerator GetEnumerator()
		{
			// Returns a snapshot array, so changing the collection while enumerating neither
			// throws nor shows up in the loop. The order follows the Hashtable, not Value.
			Hashtable hashtable = m_pHeaderField.ParseParameters();
			HeaderFieldParameter[] array = new HeaderFieldParameter[hashtable.Count];
			int index = 0;
			foreach (DictionaryEntry dictionaryEntry in hashtable)
			{
				array[index] = new HeaderFieldParameter(dictionaryEntry.Key.ToString(), dictionaryEntry.Value.ToString());
				index++;
			}
			return array.GetEnumerator();
		}

		public string this[string parameterName]
		{
			get
			{
				parameterName = parameterName.ToLower();
				Hashtable hashtable = m_pHeaderField.ParseParameters();
				if (!hashtable.ContainsKey(parameterName))
				{
					throw new Exception(ResourceStrings.LookupTable.GetString(30136) + parameterName + ResourceStrings.LookupTable.GetString(30182));
				}
				return (string)hashtable[parameterName];
			}
			set
			{
				parameterName = parameterName.ToLower();
				Hashtable hashtable = m_pHeaderField.ParseParameters();
				// Only an existing parameter is replaced; a new name is ignored, so new parameters
				// go through Add.
				if (hashtable.ContainsKey(parameterName))
				{
					hashtable[parameterName] = value;
					m_pHeaderField.StoreParameters(m_pHeaderField.Value, hashtable);
				}
			}
		}

		public int Count
		{
			get
			{
				return m_pHeaderField.ParseParameters().Count;
			}
		}
	}
	public class StringReader
	{
		private string m_SourceString;

		public StringReader(string source)
		{
			this.m_SourceString = ResourceStrings.LookupTable.GetString(2);
			this.m_SourceString = source;
		}

		/// <summary>
		/// Reads up to the first delimiter outside double quotes and keeps the quotes. The text
		/// read and the delimiter are then dropped from the source. With source `a="x;y";b` and ';'
		/// it returns `a="x;y"` and leaves `b`.
		/// </summary>
		public string QuotedReadToDelimiter(char delimiter)
		{
			StringBuilder stringBuilder = new StringBuilder();
			bool inQuotes = false;
			for (int i = 0; i < this.m_SourceString.Length; i++)
			{
				char c = this.m_SourceString[i];
				if (c == '"')
				{
					inQuotes = !inQuotes;
				}
				if (!inQuotes && c == delimiter)
				{
					string text = stringBuilder.ToString();
					// text holds every character before the delimiter, so its length plus one
					// skips exactly past the delimiter.
					this.m_SourceString = this.m_SourceString.Substring(text.Length + 1);
					return text;
				}
				stringBuilder.Append(c);
			}
			// When there is no unquoted delimiter, the whole rest is returned and the source is
			// replaced with the string of key 2.
			this.m_SourceString = ResourceStrings.LookupTable.GetString(2);
			return stringBuilder.ToString();
		}

		public string SourceString
		{
			get
			{
				return this.m_SourceString;
			}
		}
	}


	public class MailboxAddressCollection : IEnumerable
	{

		private Address m_pOwner;

		private ArrayList m_pMailboxes;
		public MailboxAddressCollection()
		{
			this.m_pMailboxes = new ArrayList();
		}

		public void Add(MailboxAddress mailbox)
		{
			this.m_pMailboxes.Add(mailbox);
			this.NotifyOwnerChanged();
		}

		public void Insert(int index, MailboxAddress mailbox)
		{
			this.m_pMailboxes.Insert(index, mailbox);
			this.NotifyOwnerChanged();
		}

		public void Remove(int index)
		{
			this.m_pMailboxes.RemoveAt(index);
			this.NotifyOwnerChanged();
		}

		public void Remove(MailboxAddress mailbox)
		{
			this.m_pMailboxes.Remove(mailbox);
			this.NotifyOwnerChanged();
		}

		public void Clear()
		{
			this.m_pMailboxes.Clear();
			this.NotifyOwnerChanged();
		}

		public void Parse(string mailboxList)
		{
			// Commas inside quoted display names do not split mailboxes.
			string[] array = TextUtils.SplitQuotedString(mailboxList, ',');
			for (int i = 0; i < array.Length; i++)
			{
				string mailboxAddress = array[i];
				this.m_pMailboxes.Add(MailboxAddress.Parse(mailboxAddress));
			}
		}

		public string ToMailboxListString()
		{
			string text = ResourceStrings.LookupTable.GetString(2);
			for (int i = 0; i < this.m_pMailboxes.Count; i++)
			{
				// The separator of key 28740 goes between mailboxes only, never after the last.
				// With no mailboxes the result is the string of key 2.
				if (i == this.m_pMailboxes.Count - 1)
				{
					text += ((MailboxAddress)this.m_pMailboxes[i]).MailboxString;
				}
				else
				{
					text = text + ((MailboxAddress)this.m_pMailboxes[i]).MailboxString + ResourceStrings.LookupTable.GetString(28740);
				}
			}
			return text;
		}

		/// <summary>
		/// Only a GroupAddress owner is told. With no owner, or another kind of owner, changes go
		/// unreported.
		/// </summary>
		internal void NotifyOwnerChanged()
		{
			if (this.m_pOwner != null && this.m_pOwner is GroupAddress)
			{
				((GroupAddress)this.m_pOwner).OnMembersChanged();
			}
		}

		public IEnumerator GetEnumerator()
		{
			return this.m_pMailboxes.GetEnumerator();
		}

		public MailboxAddress this[int index]
		{
			get
			{
				return (MailboxAddress)this.m_pMailboxes[index];
			}
		}

		public int Count
		{
			get
			{
				return this.m_pMailboxes.Count;
			}
		}

		internal Address GetOwner()
		{
			return this.m_pOwner;
		}

		internal void SetOwner(Address value)
		{
			this.m_pOwner = value;
		}
	}
	public class HeaderFieldParameter
	{
		private string m_Name;

		private string m_Value;

		public HeaderFieldParameter(string parameterName, string parameterValue)
		{
			this.m_Name = ResourceStrings.LookupTable.GetString(2);
			this.m_Value = ResourceStrings.LookupTable.GetString(2);
			this.m_Name = parameterName;
			this.m_Value = parameterValue;
		}

		public string Name
		{
			get
			{
				return this.m_Name;
			}
		}

		public string Value
		{
			get
			{
				return this.m_Value;
			}
		}
	}
}
