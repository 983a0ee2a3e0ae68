using System;
using System.Xml;

namespace TSP
{
	/// <summary>
	/// Summary description for gradovi.
	/// </summary>
	public class gradovi
	{
		private XmlDocument document;
		private string fileName;

		public gradovi(string file)
		{
			fileName = file;
			document = new XmlDocument();
			// With the resolver cleared, external DTDs and entities are not fetched while loading.
			document.XmlResolver = null;
			try
			{
				document.Load(fileName);
			}
			catch(Exception ex)
			{
				// Any load failure is rethrown as a plain Exception carrying only the original
				// message text.
				throw new Exception("Ne mogu otvoriti datoteku! Err Msg:" + ex.Message);
			}
		}

		/// <summary>
		/// Metoda dohvaća vrijednost danog elementa u danoj sekciji XML datoteke.
		/// Ako element ne postoji baca iznimku s porukom pogreške.
		/// </summary>
		/// <param name="section"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public string GetValue(string section, string name)
		{
			string m_Result;
			XmlNode node;
			try
			{
				node = document.DocumentElement.SelectSingleNode(section + "/" + name);
				m_Result = node.InnerText;
			}
			catch(Exception Ex)
			{
				throw new Exception("Ne mogu procitati " + section + "/" + name + "! Err Msg:" + Ex.Message);
			}
			return m_Result;
		}
	}
}
