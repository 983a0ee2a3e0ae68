/*
 * Edits a working `Parametri` object through a tabbed dialog. The constructor builds that object
 * from the one passed in and calls `ispisiParametre`, which copies each field into the controls.
 * OK reads the controls back into the object, checks that the population suits the chosen
 * selection, and only then sets `DialogResult`. Default resets the object and copies it into the
 * controls again. The edited values are exposed through the public `Parametri` field.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TSP
{
	public class parametriForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage OsnovniParametri;
		private System.Windows.Forms.TextBox textBoxNepromjenjeni;
		private System.Windows.Forms.TextBox textBoxBrojGeneracija;
		private System.Windows.Forms.TextBox textBoxVelicinaPopulacije;
		private System.Windows.Forms.Label labelUvjetZaustavljanja;
		private System.Windows.Forms.Label labelVelicinaPopulacije;
		private System.Windows.Forms.TabPage Selekcija;
		private System.Windows.Forms.TextBox textBoxEpsilon;
		private System.Windows.Forms.Label labelTurniriSelekcija;
		private System.Windows.Forms.Label labelVelicinaTurnira;
		private System.Windows.Forms.Label labelEpsilon;
		private System.Windows.Forms.Label labelPrirodnaKrizanje;
		private System.Windows.Forms.RadioButton radioButtonTurnirskaSelekcija;
		private System.Windows.Forms.RadioButton radioButtonPrirodnaSelekcija;
		private System.Windows.Forms.TabPage Krizanje;
		private System.Windows.Forms.TabPage Mutacija;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonDefault;
		private System.Windows.Forms.RadioButton radioButtonPMX;
		private System.Windows.Forms.RadioButton radioButtonGSX;
		private System.Windows.Forms.RadioButton radioButtonGreedyCrossover;
		private System.Windows.Forms.RadioButton radioButtonGreedySwap;
		private System.Windows.Forms.RadioButton radioButtonJednostavna;
		private System.Windows.Forms.RadioButton radioButton2opt;
		private System.Windows.Forms.Label vjerojatnostMutacijeLabel;
		private System.Windows.Forms.NumericUpDown numericUpDownTurniri;
		private System.Windows.Forms.NumericUpDown vjerojatnostMutacijeUpDown;
		private System.Windows.Forms.NumericUpDown numericUpDownTurnirniSelekcija;
		private System.Windows.Forms.NumericUpDown numericUpDownPrirodna;
		private System.Windows.Forms.RadioButton radioButtonBrojGeneracija;
		private System.Windows.Forms.RadioButton radioButtonNepromjenjeni;
		private System.Windows.Forms.CheckBox checkBoxBrisanjeDuplikata;
		/// <summary>
		/// The working object that every handler reads or writes. It is built in the constructor,
		/// so the argument passed to the form is not the object being edited.
		/// </summary>
		public Parametri Parametri;

		private System.ComponentModel.Container components = null;

		public parametriForm(Parametri parametri)
		{
			InitializeComponent();
			// This must come after `InitializeComponent`, because `ispisiParametre` writes into
			// controls that are created there.
			this.Parametri = new Parametri(parametri);
			ispisiParametre();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl = new System.Windows.Forms.TabControl();
			this.OsnovniParametri = new System.Windows.Forms.TabPage();
			this.checkBoxBrisanjeDuplikata = new System.Windows.Forms.CheckBox();
			this.radioButtonNepromjenjeni = new System.Windows.Forms.RadioButton();
			this.radioButtonBrojGeneracija = new System.Windows.Forms.RadioButton();
			this.textBoxNepromjenjeni = new System.Windows.Forms.TextBox();
			this.textBoxBrojGeneracija = new System.Windows.Forms.TextBox();
			this.textBoxVelicinaPopulacije = new System.Windows.Forms.TextBox();
			this.labelUvjetZaustavljanja = new System.Windows.Forms.Label();
			this.labelVelicinaPopulacije = new System.Windows.Forms.Label();
			this.Selekcija = new System.Windows.Forms.TabPage();
			this.numericUpDownPrirodna = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownTurnirniSelekcija = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownTurniri = new System.Windows.Forms.NumericUpDown();
			this.textBoxEpsilon = new System.Windows.Forms.TextBox();
			this.labelTurniriSelekcija = new System.Windows.Forms.Label();
			this.labelVelicinaTurnira = new System.Windows.Forms.Label();
			this.labelEpsilon = new System.Windows.Forms.Label();
			this.labelPrirodnaKrizanje = new System.Windows.Forms.Label();
			this.radioButtonTurnirskaSelekcija = new System.Windows.Forms.RadioButton();
			this.radioButtonPrirodnaSelekcija = new System.Windows.Forms.RadioButton();
			this.Krizanje = new System.Windows.Forms.TabPage();
			this.radioButtonGreedyCrossover = new System.Windows.Forms.RadioButton();
			this.radioButtonGSX = new System.Windows.Forms.RadioButton();
			this.radioButtonPMX = new System.Windows.Forms.RadioButton();
			this.Mutacija = new System.Windows.Forms.TabPage();
			this.vjerojatnostMutacijeUpDown = new System.Windows.Forms.NumericUpDown();
			this.vjerojatnostMutacijeLabel = new System.Windows.Forms.Label();
			this.radioButton2opt = new System.Windows.Forms.RadioButton();
			this.radioButtonJednostavna = new System.Windows.Forms.RadioButton();
			this.radioButtonGreedySwap = new System.Windows.Forms.RadioButton();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonDefault = new System.Windows.Forms.Button();
			this.tabControl.SuspendLayout();
			this.OsnovniParametri.SuspendLayout();
			this.Selekcija.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPrirodna)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTurnirniSelekcija)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTurniri)).BeginInit();
			this.Krizanje.SuspendLayout();
			this.Mutacija.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.vjerojatnostMutacijeUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.OsnovniParametri,
																					  this.Selekcija,
																					  this.Krizanje,
																					  this.Mutacija});
			this.tabControl.Location = new System.Drawing.Point(16, 16);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(280, 208);
			this.tabControl.TabIndex = 0;
			// 
			// OsnovniParametri
			// 
			this.OsnovniParametri.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.checkBoxBrisanjeDuplikata,
																						   this.radioButtonNepromjenjeni,
																						   this.radioButtonBrojGeneracija,
																						   this.textBoxNepromjenjeni,
																						   this.textBoxBrojGeneracija,
																						   this.textBoxVelicinaPopulacije,
																						   this.labelUvjetZaustavljanja,
																						   this.labelVelicinaPopulacije});
			this.OsnovniParametri.Location = new System.Drawing.Point(4, 22);
			this.OsnovniParametri.Name = "OsnovniParametri";
			this.OsnovniParametri.Size = new System.Drawing.Size(272, 182);
			this.OsnovniParametri.TabIndex = 0;
			this.OsnovniParametri.Text = "Osnovni Parametri";
			// 
			// checkBoxBrisanjeDuplikata
			// 
			this.checkBoxBrisanjeDuplikata.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxBrisanjeDuplikata.Enabled = false;
			this.checkBoxBrisanjeDuplikata.Location = new System.Drawing.Point(8, 152);
			this.checkBoxBrisanjeDuplikata.Name = "checkBoxBrisanjeDuplikata";
			this.checkBoxBrisanjeDuplikata.Size = new System.Drawing.Size(160, 24);
			this.checkBoxBrisanjeDuplikata.TabIndex = 13;
			this.checkBoxBrisanjeDuplikata.Text = "Brisanje Duplikata";
			// 
			// radioButtonNepromjenjeni
			// 
			this.radioButtonNepromjenjeni.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.radioButtonNepromjenjeni.Location = new System.Drawing.Point(32, 112);
			this.radioButtonNepromjenjeni.Name = "radioButtonNepromjenjeni";
			this.radioButtonNepromjenjeni.Size = new System.Drawing.Size(136, 24);
			this.radioButtonNepromjenjeni.TabIndex = 12;
			this.radioButtonNepromjenjeni.Text = "Nepromjenjeni Najbolji ";
			// 
			// radioButtonBrojGeneracija
			// 
			this.radioButtonBrojGeneracija.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.radioButtonBrojGeneracija.Checked = true;
			this.radioButtonBrojGeneracija.Location = new System.Drawing.Point(32, 80);
			this.radioButtonBrojGeneracija.Name = "radioButtonBrojGeneracija";
			this.radioButtonBrojGeneracija.Size = new System.Drawing.Size(136, 24);
			this.radioButtonBrojGeneracija.TabIndex = 11;
			this.radioButtonBrojGeneracija.TabStop = true;
			this.radioButtonBrojGeneracija.Text = "Broj Generacija";
			// 
			// textBoxNepromjenjeni
			// 
			this.textBoxNepromjenjeni.Location = new System.Drawing.Point(192, 112);
			this.textBoxNepromjenjeni.Name = "textBoxNepromjenjeni";
			this.textBoxNepromjenjeni.Size = new System.Drawing.Size(72, 20);
			this.textBoxNepromjenjeni.TabIndex = 9;
			this.textBoxNepromjenjeni.Text = "10";
			this.textBoxNepromjenjeni.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textBoxBrojGeneracija
			// 
			this.textBoxBrojGeneracija.Location = new System.Drawing.Point(192, 80);
			this.textBoxBrojGeneracija.Name = "textBoxBrojGeneracija";
			this.textBoxBrojGeneracija.Size = new System.Drawing.Size(72, 20);
			this.textBoxBrojGeneracija.TabIndex = 8;
			this.textBoxBrojGeneracija.Text = "100";
			this.textBoxBrojGeneracija.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textBoxVelicinaPopulacije
			// 
			this.textBoxVelicinaPopulacije.Location = new System.Drawing.Point(192, 8);
			this.textBoxVelicinaPopulacije.Name = "textBoxVelicinaPopulacije";
			this.textBoxVelicinaPopulacije.Size = new System.Drawing.Size(72, 20);
			this.textBoxVelicinaPopulacije.TabIndex = 6;
			this.textBoxVelicinaPopulacije.Text = "100";
			this.textBoxVelicinaPopulacije.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// labelUvjetZaustavljanja
			// 
			this.labelUvjetZaustavljanja.Location = new System.Drawing.Point(8, 48);
			this.labelUvjetZaustavljanja.Name = "labelUvjetZaustavljanja";
			this.labelUvjetZaustavljanja.TabIndex = 2;
			this.labelUvjetZaustavljanja.Text = "Uvjet Zaustavljanja";
			this.labelUvjetZaustavljanja.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelVelicinaPopulacije
			// 
			this.labelVelicinaPopulacije.Location = new System.Drawing.Point(8, 8);
			this.labelVelicinaPopulacije.Name = "labelVelicinaPopulacije";
			this.labelVelicinaPopulacije.TabIndex = 1;
			this.labelVelicinaPopulacije.Text = "Velicina Populacije";
			this.labelVelicinaPopulacije.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// Selekcija
			// 
			this.Selekcija.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.numericUpDownPrirodna,
																					this.numericUpDownTurnirniSelekcija,
																					this.numericUpDownTurniri,
																					this.textBoxEpsilon,
																					this.labelTurniriSelekcija,
																					this.labelVelicinaTurnira,
																					this.labelEpsilon,
																					this.labelPrirodnaKrizanje,
																					this.radioButtonTurnirskaSelekcija,
																					this.radioButtonPrirodnaSelekcija});
			this.Selekcija.Location = new System.Drawing.Point(4, 22);
			this.Selekcija.Name = "Selekcija";
			this.Selekcija.Size = new System.Drawing.Size(272, 182);
			this.Selekcija.TabIndex = 1;
			this.Selekcija.Text = "Selekcija";
			// 
			// numericUpDownPrirodna
			// 
			this.numericUpDownPrirodna.Location = new System.Drawing.Point(192, 32);
			this.numericUpDownPrirodna.Name = "numericUpDownPrirodna";
			this.numericUpDownPrirodna.Size = new System.Drawing.Size(72, 20);
			this.numericUpDownPrirodna.TabIndex = 17;
			this.numericUpDownPrirodna.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericUpDownPrirodna.Value = new System.Decimal(new int[] {
																				30,
																				0,
																				0,
																				0});
			// 
			// numericUpDownTurnirniSelekcija
			// 
			this.numericUpDownTurnirniSelekcija.Location = new System.Drawing.Point(192, 120);
			this.numericUpDownTurnirniSelekcija.Name = "numericUpDownTurnirniSelekcija";
			this.numericUpDownTurnirniSelekcija.Size = new System.Drawing.Size(72, 20);
			this.numericUpDownTurnirniSelekcija.TabIndex = 16;
			this.numericUpDownTurnirniSelekcija.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericUpDownTurnirniSelekcija.Value = new System.Decimal(new int[] {
																						 30,
																						 0,
																						 0,
																						 0});
			// 
			// numericUpDownTurniri
			// 
			this.numericUpDownTurniri.Location = new System.Drawing.Point(192, 152);
			this.numericUpDownTurniri.Maximum = new System.Decimal(new int[] {
																				 7,
																				 0,
																				 0,
																				 0});
			this.numericUpDownTurniri.Minimum = new System.Decimal(new int[] {
																				 3,
																				 0,
																				 0,
																				 0});
			this.numericUpDownTurniri.Name = "numericUpDownTurniri";
			this.numericUpDownTurniri.Size = new System.Drawing.Size(72, 20);
			this.numericUpDownTurniri.TabIndex = 15;
			this.numericUpDownTurniri.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericUpDownTurniri.Value = new System.Decimal(new int[] {
																			   3,
																			   0,
																			   0,
																			   0});
			// 
			// textBoxEpsilon
			// 
			this.textBoxEpsilon.Location = new System.Drawing.Point(192, 64);
			this.textBoxEpsilon.Name = "textBoxEpsilon";
			this.textBoxEpsilon.Size = new System.Drawing.Size(72, 20);
			this.textBoxEpsilon.TabIndex = 11;
			this.textBoxEpsilon.Text = "0,00005";
			this.textBoxEpsilon.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// labelTurniriSelekcija
			// 
			this.labelTurniriSelekcija.Location = new System.Drawing.Point(8, 120);
			this.labelTurniriSelekcija.Name = "labelTurniriSelekcija";
			this.labelTurniriSelekcija.Size = new System.Drawing.Size(176, 23);
			this.labelTurniriSelekcija.TabIndex = 9;
			this.labelTurniriSelekcija.Text = "Vjerojatnost Selekcije / Krizanja";
			this.labelTurniriSelekcija.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelVelicinaTurnira
			// 
			this.labelVelicinaTurnira.Location = new System.Drawing.Point(8, 152);
			this.labelVelicinaTurnira.Name = "labelVelicinaTurnira";
			this.labelVelicinaTurnira.TabIndex = 8;
			this.labelVelicinaTurnira.Text = "Velicina Turnira";
			this.labelVelicinaTurnira.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelEpsilon
			// 
			this.labelEpsilon.Location = new System.Drawing.Point(16, 64);
			this.labelEpsilon.Name = "labelEpsilon";
			this.labelEpsilon.Size = new System.Drawing.Size(72, 23);
			this.labelEpsilon.TabIndex = 7;
			this.labelEpsilon.Text = "Epsilon";
			this.labelEpsilon.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelPrirodnaKrizanje
			// 
			this.labelPrirodnaKrizanje.Location = new System.Drawing.Point(16, 32);
			this.labelPrirodnaKrizanje.Name = "labelPrirodnaKrizanje";
			this.labelPrirodnaKrizanje.Size = new System.Drawing.Size(176, 23);
			this.labelPrirodnaKrizanje.TabIndex = 6;
			this.labelPrirodnaKrizanje.Text = "Vjerojatnost Krizanja / Eliminacije";
			this.labelPrirodnaKrizanje.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// radioButtonTurnirskaSelekcija
			// 
			this.radioButtonTurnirskaSelekcija.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.radioButtonTurnirskaSelekcija.Location = new System.Drawing.Point(0, 96);
			this.radioButtonTurnirskaSelekcija.Name = "radioButtonTurnirskaSelekcija";
			this.radioButtonTurnirskaSelekcija.Size = new System.Drawing.Size(120, 24);
			this.radioButtonTurnirskaSelekcija.TabIndex = 5;
			this.radioButtonTurnirskaSelekcija.Text = "Turnirska Selekcija";
			// 
			// radioButtonPrirodnaSelekcija
			// 
			this.radioButtonPrirodnaSelekcija.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.radioButtonPrirodnaSelekcija.Checked = true;
			this.radioButtonPrirodnaSelekcija.Location = new System.Drawing.Point(0, 8);
			this.radioButtonPrirodnaSelekcija.Name = "radioButtonPrirodnaSelekcija";
			this.radioButtonPrirodnaSelekcija.Size = new System.Drawing.Size(120, 24);
			this.radioButtonPrirodnaSelekcija.TabIndex = 4;
			this.radioButtonPrirodnaSelekcija.TabStop = true;
			this.radioButtonPrirodnaSelekcija.Text = "Prirodna Selekcija";
			// 
			// Krizanje
			// 
			this.Krizanje.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.radioButtonGreedyCrossover,
																				   this.radioButtonGSX,
																				   this.radioButtonPMX});
			this.Krizanje.Location = new System.Drawing.Point(4, 22);
			this.Krizanje.Name = "Krizanje";
			this.Krizanje.Size = new System.Drawing.Size(272, 182);
			this.Krizanje.TabIndex = 2;
			this.Krizanje.Text = "Krizanje";
			// 
			// radioButtonGreedyCrossover
			// 
			this.radioButtonGreedyCrossover.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.radioButtonGreedyCrossover.Location = new System.Drawing.Point(64, 80);
			this.radioButtonGreedyCrossover.Name = "radioButtonGreedyCrossover";
			this.radioButtonGreedyCrossover.Size = new System.Drawing.Size(120, 24);
			this.radioButtonGreedyCrossover.TabIndex = 7;
			this.radioButtonGreedyCrossover.Text = "Greedy Crossover";
			// 
			// radioButtonGSX
			// 
			this.radioButtonGSX.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.radioButtonGSX.Checked = true;
			this.radioButtonGSX.Location = new System.Drawing.Point(64, 40);
			this.radioButtonGSX.Name = "radioButtonGSX";
			this.radioButtonGSX.Size = new System.Drawing.Size(120, 24);
			this.radioButtonGSX.TabIndex = 6;
			this.radioButtonGSX.TabStop = true;
			this.radioButtonGSX.Text = "GSX";
			// 
			// radioButtonPMX
			// 
			this.radioButtonPMX.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.radioButtonPMX.Location = new System.Drawing.Point(64, 120);
			this.radioButtonPMX.Name = "radioButtonPMX";
			this.radioButtonPMX.Size = new System.Drawing.Size(120, 24);
			this.radioButtonPMX.TabIndex = 5;
			this.radioButtonPMX.Text = "PMX";
			// 
			// Mutacija
			// 
			this.Mutacija.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.vjerojatnostMutacijeUpDown,
																				   this.vjerojatnostMutacijeLabel,
																				   this.radioButton2opt,
																				   this.radioButtonJednostavna,
																				   this.radioButtonGreedySwap});
			this.Mutacija.Location = new System.Drawing.Point(4, 22);
			this.Mutacija.Name = "Mutacija";
			this.Mutacija.Size = new System.Drawing.Size(272, 182);
			this.Mutacija.TabIndex = 3;
			this.Mutacija.Text = "Mutacija";
			// 
			// vjerojatnostMutacijeUpDown
			// 
			this.vjerojatnostMutacijeUpDown.Location = new System.Drawing.Point(192, 136);
			this.vjerojatnostMutacijeUpDown.Name = "vjerojatnostMutacijeUpDown";
			this.vjerojatnostMutacijeUpDown.Size = new System.Drawing.Size(72, 20);
			this.vjerojatnostMutacijeUpDown.TabIndex = 16;
			this.vjerojatnostMutacijeUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.vjerojatnostMutacijeUpDown.Value = new System.Decimal(new int[] {
																					 10,
																					 0,
																					 0,
																					 0});
			// 
			// vjerojatnostMutacijeLabel
			// 
			this.vjerojatnostMutacijeLabel.Location = new System.Drawing.Point(8, 136);
			this.vjerojatnostMutacijeLabel.Name = "vjerojatnostMutacijeLabel";
			this.vjerojatnostMutacijeLabel.Size = new System.Drawing.Size(120, 23);
			this.vjerojatnostMutacijeLabel.TabIndex = 9;
			this.vjerojatnostMutacijeLabel.Text = "Vjerojatnost Mutacije";
			this.vjerojatnostMutacijeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// radioButton2opt
			// 
			this.radioButton2opt.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.radioButton2opt.Checked = true;
			this.radioButton2opt.Location = new System.Drawing.Point(40, 88);
			this.radioButton2opt.Name = "radioButton2opt";
			this.radioButton2opt.Size = new System.Drawing.Size(160, 24);
			this.radioButton2opt.TabIndex = 8;
			this.radioButton2opt.TabStop = true;
			this.radioButton2opt.Text = "2opt Metoda";
			// 
			// radioButtonJednostavna
			// 
			this.radioButtonJednostavna.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.radioButtonJednostavna.Location = new System.Drawing.Point(40, 24);
			this.radioButtonJednostavna.Name = "radioButtonJednostavna";
			this.radioButtonJednostavna.Size = new System.Drawing.Size(160, 24);
			this.radioButtonJednostavna.TabIndex = 7;
			this.radioButtonJednostavna.Text = "Jednostavna Mutacija";
			// 
			// radioButtonGreedySwap
			// 
			this.radioButtonGreedySwap.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.radioButtonGreedySwap.Location = new System.Drawing.Point(40, 56);
			this.radioButtonGreedySwap.Name = "radioButtonGreedySwap";
			this.radioButtonGreedySwap.Size = new System.Drawing.Size(160, 24);
			this.radioButtonGreedySwap.TabIndex = 6;
			this.radioButtonGreedySwap.Text = "GreedySwap Mutacija";
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(240, 248);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonDefault
			// 
			this.buttonDefault.Location = new System.Drawing.Point(152, 248);
			this.buttonDefault.Name = "buttonDefault";
			this.buttonDefault.TabIndex = 2;
			this.buttonDefault.Text = "Default";
			this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
			// 
			// parametriForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(320, 286);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonDefault,
																		  this.buttonOK,
																		  this.tabControl});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "parametriForm";
			this.Text = "parametri";
			this.tabControl.ResumeLayout(false);
			this.OsnovniParametri.ResumeLayout(false);
			this.Selekcija.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPrirodna)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTurnirniSelekcija)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTurniri)).EndInit();
			this.Krizanje.ResumeLayout(false);
			this.Mutacija.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.vjerojatnostMutacijeUpDown)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// OK closes the dialog through DialogResult.OK once every field is stored. A value that is not
		/// a number, or a population too small for the chosen selection, is shown in a message box and
		/// keeps the dialog open, so the caller never reads a half-updated copy.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				//osnovni parametri
				this.Parametri.VelPopulacije = Convert.ToInt32(textBoxVelicinaPopulacije.Text);
				// 0 means a generation limit and 1 means a limit on unchanged best tours. Only the
				// box for the checked condition is parsed; the other count keeps its previous
				// value.
				if (radioButtonBrojGeneracija.Checked)
				{
					this.Parametri.UvjetZaustavljanja = 0;
					this.Parametri.BrojGeneracija = Convert.ToInt32(textBoxBrojGeneracija.Text);
				}
				else
				{
					this.Parametri.UvjetZaustavljanja = 1;
					this.Parametri.NepromjenjeniNajbolji = Convert.ToInt32(textBoxNepromjenjeni.Text);
				}

				this.Parametri.BrisanjeDuplikata = checkBoxBrisanjeDuplikata.Checked;

				//selekcija
				if (radioButtonPrirodnaSelekcija.Checked)
				{
					this.Parametri.VrstaSelekcije = 0;
					// Both selection pages write the same field, so the up-down of the checked
					// selection decides its value. The `short` cast truncates the `decimal`.
					this.Parametri.VjerojatnostKrizanja = (short)numericUpDownPrirodna.Value;
				}
				else
				{
					this.Parametri.VrstaSelekcije = 1;
					this.Parametri.VjerojatnostKrizanja = (short)numericUpDownTurnirniSelekcija.Value;
				}
				// This parses with the current culture, the same culture `Epsilon.ToString()` uses
				// in `ispisiParametre`, so a displayed value reads back unchanged.
				this.Parametri.Epsilon = Convert.ToDouble(textBoxEpsilon.Text);
				// The tournament size is stored for both selection types. Its up-down limits it to
				// 3 through 7.
				this.Parametri.VelTurnira = (short)numericUpDownTurniri.Value;

				//krizanje
				if (radioButtonGSX.Checked)
					this.Parametri.VrstaKrizanja = 0;
				else if (radioButtonGreedyCrossover.Checked)
					this.Parametri.VrstaKrizanja = 1;
				else
					this.Parametri.VrstaKrizanja = 2;

				//mutacja
				if (radioButtonJednostavna.Checked)
					this.Parametri.VrstaMutacije = 0;
				// These are separate `if` tests rather than an else chain. Because the three radio
				// buttons share one page and are mutually exclusive, at most one of them assigns
				// the mutation type.
				if (radioButtonGreedySwap.Checked)
					this.Parametri.VrstaMutacije = 1;
				if (radioButton2opt.Checked)
					this.Parametri.VrstaMutacije = 2;
			
				this.Parametri.VjerojatnostMutacije = (short)vjerojatnostMutacijeUpDown.Value;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message);
				return;
			}

			// An empty population has no best tour. Natural selection breeds every child from two
			// distinct tours that it keeps, and a tournament draws VelTurnira distinct tours, so with
			// fewer a generation never ends.
			int brKrizanja = this.Parametri.VelPopulacije * this.Parametri.VjerojatnostKrizanja / 100;
			// `brKrizanja` uses integer arithmetic. A population of 10 at 30 gives 300/100 = 3,
			// and 10 − 3 = 7 passes for natural selection. A population of 2 at 30 gives 60/100 =
			// 0, so both selection checks are skipped. A population of 5 with a tournament of 7 at
			// 30 gives 1, and 5 < 7 is rejected.
			if (this.Parametri.VelPopulacije < 1
				|| (brKrizanja > 0 && this.Parametri.VrstaSelekcije == 0 && this.Parametri.VelPopulacije - brKrizanja < 2)
				|| (brKrizanja > 0 && this.Parametri.VrstaSelekcije == 1 && this.Parametri.VelPopulacije < this.Parametri.VelTurnira))
			{
				MessageBox.Show(this, "Populacija je premala za odabranu selekciju i vjerojatnost krizanja!");
				return;
			}
			// On a form shown with `ShowDialog`, setting this closes the form and returns OK.
			this.DialogResult = DialogResult.OK;
		}

		private void buttonDefault_Click(object sender, System.EventArgs e)
		{
			// This resets the working object, not the controls, so the controls must be refreshed
			// from it afterwards.
			this.Parametri.Default();
			ispisiParametre();
		}
		private void ispisiParametre()
		{
			//osnovni parametri
			textBoxVelicinaPopulacije.Text = this.Parametri.VelPopulacije.ToString();
			// An unknown code checks no button, so the buttons keep the states they had before.
			switch (this.Parametri.UvjetZaustavljanja)
			{
				case 0: radioButtonBrojGeneracija.Checked = true;
					break;
				case 1: radioButtonNepromjenjeni.Checked = true;
					break;
			}
			textBoxBrojGeneracija.Text = this.Parametri.BrojGeneracija.ToString();
			textBoxNepromjenjeni.Text = this.Parametri.NepromjenjeniNajbolji.ToString();
			checkBoxBrisanjeDuplikata.Checked = this.Parametri.BrisanjeDuplikata;

			//selekcija
			switch (this.Parametri.VrstaSelekcije)
			{
				case 0: radioButtonPrirodnaSelekcija.Checked = true;
					break;
				case 1: radioButtonTurnirskaSelekcija.Checked = true;
					break;
			}
			// Both selection up-downs receive the same stored value. Setting `NumericUpDown.Value`
			// outside its Minimum–Maximum range throws, and with this form's ranges that means
			// below 0 or above 100.
			numericUpDownPrirodna.Value = this.Parametri.VjerojatnostKrizanja;
			textBoxEpsilon.Text = this.Parametri.Epsilon.ToString();
			numericUpDownTurnirniSelekcija.Value = this.Parametri.VjerojatnostKrizanja;
			// `VelTurnira` must lie in 3 through 7, or this throws, even from the constructor.
			numericUpDownTurniri.Value = this.Parametri.VelTurnira;

			//krizanje
			switch (this.Parametri.VrstaKrizanja)
			{
				case 0: radioButtonGSX.Checked = true;
					break;
				case 1: radioButtonGreedyCrossover.Checked = true;
					break;
				case 2: radioButtonPMX.Checked = true;
					break;
			}

			//mutacija
			switch (this.Parametri.VrstaMutacije)
			{
				case 0: radioButtonJednostavna.Checked = true;
					break;
				case 1: radioButtonGreedySwap.Checked = true;
					break;
				case 2: radioButton2opt.Checked = true;
					break;
			}
			// The same range rule applies here: a stored mutation probability outside 0 through
			// 100 throws on assignment.
			vjerojatnostMutacijeUpDown.Value = this.Parametri.VjerojatnostMutacije;
		}
	}
}
