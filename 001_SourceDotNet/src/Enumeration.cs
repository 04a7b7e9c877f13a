using System;

namespace Configurator
{
	// One list of an EnumKey's strings, shown while its Condition is true.
	// The list is comma separated; each item is "Text" or "Text=Value".
	public class Enumeration
	{
		public string[] Strings;
		public string[] Values;
		public bool HasValues;
		public string DefaultString = string.Empty;
		public Conditional Condition;
		public RegType RegType = RegType.Integer;

		public Enumeration(string list, Conditional condition)
		{
			Condition = condition;
			string[] items = list.Split(',');
			Strings = new string[items.Length];
			Values = new string[items.Length];

			for (int i = 0; i < items.Length; i++)
			{
				string[] pair = items[i].Split(new char[] { '=' }, 2);
				Strings[i] = pair[0].Trim();
				Values[i] = pair[pair.Length - 1].Trim();
				if (pair.Length == 2)
					HasValues = true;
			}

			// Integer only when every value is a number.
			foreach (string value in Values)
			{
				try
				{
					Util.StringToInt(value);
				}
				catch (Exception)
				{
					RegType = RegType.String;
				}
			}
		}
	}
}
