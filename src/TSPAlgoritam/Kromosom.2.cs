/*
 * Holds one tour as its own copy of a list of city numbers, together with its length. The owner
 * sets the length; nothing here computes it. CompareTo orders longer tours first.
 */
using System;
using System.Collections;
using System.Text;

namespace tsp
{
    public class Kromosom : IComparable
    {
        private ArrayList _kromosom = new ArrayList();
        private double _duljinaPuta = 0;

        /// <summary>
        /// Copies the cities one by one, so the caller may clear or reuse its list afterwards.
        /// </summary>
        public Kromosom(ArrayList jedinka, double duljina)
        {
            foreach (int broj in jedinka)
            {
                this._kromosom.Add(broj);
            }
            this._duljinaPuta = duljina;
        }

        /// <summary>
        /// Returns the stored list itself, so changes made through it change this tour, and
        /// DuljinaPuta is stale until it is set again.
        /// </summary>
        public ArrayList Chromosome
        {
            get { return this._kromosom; }
        }
        public double DuljinaPuta
        {
            get { return this._duljinaPuta; }
            set { this._duljinaPuta = value; }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            foreach (int c in this._kromosom)
            {
                sb.AppendFormat("{0}, ", c);
            }
            return "staza = " + sb.ToString() + " duljina = " + this._duljinaPuta;
        }

        #region IComparable Members

        /// <summary>
        /// Compares the other length with this one, so a longer tour compares as smaller.
        /// </summary>
        public int CompareTo(object obj)
        {
            double d1 = this._duljinaPuta;
            double d2 = ((Kromosom)obj).DuljinaPuta;
            return d2.CompareTo(d1);
        }
        #endregion
    }
}
