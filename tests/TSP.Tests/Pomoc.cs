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

		/// <summary>Hands the dialogs that open, one after another, to the steps in turn. A step runs
		/// from the message loop, so it may open the next dialog itself.</summary>
		public static void Dijalozi(params Action<Form>[] koraci)
		{
			int korak = 0;
			Form zadnji = null;
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				Form vrh = null;
				foreach (Form f in Application.OpenForms)
					if (f.Modal && f.Visible)
						vrh = f;
				if (vrh == null || vrh == zadnji)
					return;
				zadnji = vrh;
				Action<Form> radnja = koraci[korak++];
				if (korak == koraci.Length)
					timer.Stop();
				vrh.BeginInvoke(new MethodInvoker(delegate { radnja(vrh); }));
			};
			timer.Start();
		}

		/// <summary>A step that chooses the file in Mono's open-file dialog.</summary>
		public static Action<Form> Datoteka(string put)
		{
			return delegate (Form dijalog)
			{
				// Closing the dialog while its file view still draws icons on another thread
				// deadlocks Mono, so the view gets a second first.
				Cekaj(() => false, 1);
				foreach (Control c in dijalog.Controls)
					if (c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle != ComboBoxStyle.DropDownList)
						c.Text = put;
				((Button)dijalog.AcceptButton).PerformClick();
			};
		}

		public static void Zatvori(Form dijalog)
		{
			dijalog.Close();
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
