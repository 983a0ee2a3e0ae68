/*
 * Stores a tour as its own copy of city indices plus a path length, and compares tours so that
 * ascending sorts put longer tours first.
 */
using System;
using System.Collections;
using System.Text;

namespace TSP
{
	/// <summary>
	/// Summary description for Kromosom.
	/// </summary>
	public class Kromosom: IComparable
	{
		private ArrayList _kromosom = new ArrayList();
		private double _duljinaPuta;

		/// <summary>
		/// Copies the list, so later edits to the caller's list don't change this tour; the length
		/// is stored as given.
		/// </summary>
		public Kromosom(ArrayList jedinka, double duljina)
		{
			foreach(int i in jedinka)
				_kromosom.Add(i);
			_duljinaPuta = duljina;
		}

		public ArrayList Chromosome
		{
			get{return _kromosom;}
		}

		public double DuljinaPuta
		{
			get{return _duljinaPuta;}
			set{_duljinaPuta=value;}
		}

		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			foreach(int broj in _kromosom)
			{
				builder.AppendFormat("{0}, ", broj);
			}
			return "staza = "+builder.ToString()+" duljina = "+_duljinaPuta.ToString();
		}

		/// <summary>
		/// Reversed order: for lengths 5 and 3, 3.CompareTo(5) gives -1, so the longer tour sorts
		/// first.
		/// </summary>
		public int CompareTo(Object obj)
		{
			double ovaj = _duljinaPuta;
			double drugi = ((Kromosom)obj)._duljinaPuta;
			return drugi.CompareTo(ovaj);
		}
	}
}
