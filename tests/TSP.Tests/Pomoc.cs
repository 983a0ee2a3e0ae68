using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TSP.Tests
{
	/// <summary>
	/// Reaches the private fields and handlers of the programs' windows, as the tests need them.
	/// </summary>
	static class Pomoc
	{
		const BindingFlags Sve = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		public static T Polje<T>(object o, string ime)
		{
			return (T)o.GetType().GetField(ime, Sve).GetValue(o);
		}

		public static void Postavi(object o, string ime, object vrijednost)
		{
			o.GetType().GetField(ime, Sve).SetValue(o, vrijednost);
		}

		public static object Zovi(object o, string ime, params object[] args)
		{
			try
			{
				return o.GetType().GetMethod(ime, Sve).Invoke(o, args);
			}
			catch (TargetInvocationException ex)
			{
				throw ex.InnerException;
			}
		}

		public static void Klik(object o, string handler)
		{
			Zovi(o, handler, null, EventArgs.Empty);
		}

		/// <summary>Pumps the window's messages at least once, until the condition holds or the
		/// time runs out.</summary>
		public static bool Cekaj(Func<bool> uvjet, int sekundi)
		{
			DateTime kraj = DateTime.Now.AddSeconds(sekundi);
			do
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(5);
			} while (!uvjet() && DateTime.Now < kraj);
			return uvjet();
		}
	}
}
