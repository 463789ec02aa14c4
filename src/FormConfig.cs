/*
 * Dialog that edits a ClassConfig handed to its constructor. Each text box keeps its configuration
 * key in Tag. The constructor fills every box from that key and sets the check box from
 * showOnMouseOver. OK writes every box back under the same key, stores the check box as yes or no,
 * then calls write. Cancel has no handler, so it leaves the config untouched.
 */
using System;
using System.Windows.Forms;

namespace Calendario
{
	//
	// Finestra di configurazione: modifica i valori di ClassConfig
	//
	public class FormConfig : System.Windows.Forms.Form
	{
		//Dichiarazioni
		private System.Windows.Forms.Label labelText;
		private System.Windows.Forms.Label labelLink;
		private System.Windows.Forms.Label labelHome;
		private System.Windows.Forms.TextBox textHomeText;
		private System.Windows.Forms.TextBox textHomeLink;
		private System.Windows.Forms.Label labelSearch;
		private System.Windows.Forms.TextBox textSearchText;
		private System.Windows.Forms.TextBox textSearchLink;
		private System.Windows.Forms.Label labelBrowser;
		private System.Windows.Forms.TextBox textBrowserText;
		private System.Windows.Forms.TextBox textBrowserLink;
		private System.Windows.Forms.Label labelMail;
		private System.Windows.Forms.TextBox textMailText;
		private System.Windows.Forms.TextBox textMailLink;
		private System.Windows.Forms.Label labelNotepad;
		private System.Windows.Forms.TextBox textNotepadText;
		private System.Windows.Forms.TextBox textNotepadLink;
		private System.Windows.Forms.Label labelCalculator;
		private System.Windows.Forms.TextBox textCalculatorText;
		private System.Windows.Forms.TextBox textCalculatorLink;
		private System.Windows.Forms.Label labelDocument;
		private System.Windows.Forms.TextBox textDocumentText;
		private System.Windows.Forms.CheckBox checkShowOnMouseOver;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private ClassConfig cfg;
		//Inizializzazione
		public FormConfig(ClassConfig config)
		{
			//
			// Richiesta necessaria per il supporto della finestra di progettazione
			//
			InitializeComponent();
			cfg=config;
			// ogni casella di testo ha nel Tag il nome della sua chiave
			foreach(Control c in this.Controls){
				// Labels, buttons and the check box are skipped; a text box added without a Tag
				// would pass a null key here and in the OK handler.
				if (c is TextBox){
					c.Text=cfg.getKey((string)c.Tag);
				}
			}
			// Only the exact value yes checks the box; an empty or any other value leaves it
			// unchecked.
			checkShowOnMouseOver.Checked=(cfg.getKey("showOnMouseOver")=="yes");
		}
		private void InitializeComponent()
		{
			this.labelText = new System.Windows.Forms.Label();
			this.labelLink = new System.Windows.Forms.Label();
			this.labelHome = new System.Windows.Forms.Label();
			this.textHomeText = new System.Windows.Forms.TextBox();
			this.textHomeLink = new System.Windows.Forms.TextBox();
			this.labelSearch = new System.Windows.Forms.Label();
			this.textSearchText = new System.Windows.Forms.TextBox();
			this.textSearchLink = new System.Windows.Forms.TextBox();
			this.labelBrowser = new System.Windows.Forms.Label();
			this.textBrowserText = new System.Windows.Forms.TextBox();
			this.textBrowserLink = new System.Windows.Forms.TextBox();
			this.labelMail = new System.Windows.Forms.Label();
			this.textMailText = new System.Windows.Forms.TextBox();
			this.textMailLink = new System.Windows.Forms.TextBox();
			this.labelNotepad = new System.Windows.Forms.Label();
			this.textNotepadText = new System.Windows.Forms.TextBox();
			this.textNotepadLink = new System.Windows.Forms.TextBox();
			this.labelCalculator = new System.Windows.Forms.Label();
			this.textCalculatorText = new System.Windows.Forms.TextBox();
			this.textCalculatorLink = new System.Windows.Forms.TextBox();
			this.labelDocument = new System.Windows.Forms.Label();
			this.textDocumentText = new System.Windows.Forms.TextBox();
			this.checkShowOnMouseOver = new System.Windows.Forms.CheckBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelText
			// 
			this.labelText.Location = new System.Drawing.Point(96, 8);
			this.labelText.Name = "labelText";
			this.labelText.Size = new System.Drawing.Size(128, 20);
			this.labelText.TabIndex = 0;
			this.labelText.Text = "Testo del menu";
			// 
			// labelLink
			// 
			this.labelLink.Location = new System.Drawing.Point(232, 8);
			this.labelLink.Name = "labelLink";
			this.labelLink.Size = new System.Drawing.Size(216, 20);
			this.labelLink.TabIndex = 1;
			this.labelLink.Text = "Programma o indirizzo";
			// 
			// labelHome
			// 
			this.labelHome.Location = new System.Drawing.Point(8, 32);
			this.labelHome.Name = "labelHome";
			this.labelHome.Size = new System.Drawing.Size(80, 20);
			this.labelHome.TabIndex = 2;
			this.labelHome.Text = "Home";
			// 
			// textHomeText
			// 
			this.textHomeText.Location = new System.Drawing.Point(96, 32);
			this.textHomeText.Name = "textHomeText";
			this.textHomeText.Size = new System.Drawing.Size(128, 20);
			this.textHomeText.TabIndex = 3;
			this.textHomeText.Tag = "home.text";
			// 
			// textHomeLink
			// 
			this.textHomeLink.Location = new System.Drawing.Point(232, 32);
			this.textHomeLink.Name = "textHomeLink";
			this.textHomeLink.Size = new System.Drawing.Size(216, 20);
			this.textHomeLink.TabIndex = 4;
			this.textHomeLink.Tag = "home.link";
			// 
			// labelSearch
			// 
			this.labelSearch.Location = new System.Drawing.Point(8, 56);
			this.labelSearch.Name = "labelSearch";
			this.labelSearch.Size = new System.Drawing.Size(80, 20);
			this.labelSearch.TabIndex = 5;
			this.labelSearch.Text = "Ricerca";
			// 
			// textSearchText
			// 
			this.textSearchText.Location = new System.Drawing.Point(96, 56);
			this.textSearchText.Name = "textSearchText";
			this.textSearchText.Size = new System.Drawing.Size(128, 20);
			this.textSearchText.TabIndex = 6;
			this.textSearchText.Tag = "search.text";
			// 
			// textSearchLink
			// 
			this.textSearchLink.Location = new System.Drawing.Point(232, 56);
			this.textSearchLink.Name = "textSearchLink";
			this.textSearchLink.Size = new System.Drawing.Size(216, 20);
			this.textSearchLink.TabIndex = 7;
			this.textSearchLink.Tag = "search.link";
			// 
			// labelBrowser
			// 
			this.labelBrowser.Location = new System.Drawing.Point(8, 80);
			this.labelBrowser.Name = "labelBrowser";
			this.labelBrowser.Size = new System.Drawing.Size(80, 20);
			this.labelBrowser.TabIndex = 8;
			this.labelBrowser.Text = "Browser";
			// 
			// textBrowserText
			// 
			this.textBrowserText.Location = new System.Drawing.Point(96, 80);
			this.textBrowserText.Name = "textBrowserText";
			this.textBrowserText.Size = new System.Drawing.Size(128, 20);
			this.textBrowserText.TabIndex = 9;
			this.textBrowserText.Tag = "browser.text";
			// 
			// textBrowserLink
			// 
			this.textBrowserLink.Location = new System.Drawing.Point(232, 80);
			this.textBrowserLink.Name = "textBrowserLink";
			this.textBrowserLink.Size = new System.Drawing.Size(216, 20);
			this.textBrowserLink.TabIndex = 10;
			this.textBrowserLink.Tag = "browser.link";
			// 
			// labelMail
			// 
			this.labelMail.Location = new System.Drawing.Point(8, 104);
			this.labelMail.Name = "labelMail";
			this.labelMail.Size = new System.Drawing.Size(80, 20);
			this.labelMail.TabIndex = 11;
			this.labelMail.Text = "Posta";
			// 
			// textMailText
			// 
			this.textMailText.Location = new System.Drawing.Point(96, 104);
			this.textMailText.Name = "textMailText";
			this.textMailText.Size = new System.Drawing.Size(128, 20);
			this.textMailText.TabIndex = 12;
			this.textMailText.Tag = "mail.text";
			// 
			// textMailLink
			// 
			this.textMailLink.Location = new System.Drawing.Point(232, 104);
			this.textMailLink.Name = "textMailLink";
			this.textMailLink.Size = new System.Drawing.Size(216, 20);
			this.textMailLink.TabIndex = 13;
			this.textMailLink.Tag = "mail.link";
			// 
			// labelNotepad
			// 
			this.labelNotepad.Location = new System.Drawing.Point(8, 128);
			this.labelNotepad.Name = "labelNotepad";
			this.labelNotepad.Size = new System.Drawing.Size(80, 20);
			this.labelNotepad.TabIndex = 14;
			this.labelNotepad.Text = "Blocco note";
			// 
			// textNotepadText
			// 
			this.textNotepadText.Location = new System.Drawing.Point(96, 128);
			this.textNotepadText.Name = "textNotepadText";
			this.textNotepadText.Size = new System.Drawing.Size(128, 20);
			this.textNotepadText.TabIndex = 15;
			this.textNotepadText.Tag = "notepad.text";
			// 
			// textNotepadLink
			// 
			this.textNotepadLink.Location = new System.Drawing.Point(232, 128);
			this.textNotepadLink.Name = "textNotepadLink";
			this.textNotepadLink.Size = new System.Drawing.Size(216, 20);
			this.textNotepadLink.TabIndex = 16;
			this.textNotepadLink.Tag = "notepad.link";
			// 
			// labelCalculator
			// 
			this.labelCalculator.Location = new System.Drawing.Point(8, 152);
			this.labelCalculator.Name = "labelCalculator";
			this.labelCalculator.Size = new System.Drawing.Size(80, 20);
			this.labelCalculator.TabIndex = 17;
			this.labelCalculator.Text = "Calcolatrice";
			// 
			// textCalculatorText
			// 
			this.textCalculatorText.Location = new System.Drawing.Point(96, 152);
			this.textCalculatorText.Name = "textCalculatorText";
			this.textCalculatorText.Size = new System.Drawing.Size(128, 20);
			this.textCalculatorText.TabIndex = 18;
			this.textCalculatorText.Tag = "calculator.text";
			// 
			// textCalculatorLink
			// 
			this.textCalculatorLink.Location = new System.Drawing.Point(232, 152);
			this.textCalculatorLink.Name = "textCalculatorLink";
			this.textCalculatorLink.Size = new System.Drawing.Size(216, 20);
			this.textCalculatorLink.TabIndex = 19;
			this.textCalculatorLink.Tag = "calculator.link";
			// 
			// labelDocument
			// 
			this.labelDocument.Location = new System.Drawing.Point(8, 176);
			this.labelDocument.Name = "labelDocument";
			this.labelDocument.Size = new System.Drawing.Size(80, 20);
			this.labelDocument.TabIndex = 20;
			this.labelDocument.Text = "Documenti";
			// 
			// textDocumentText
			// 
			this.textDocumentText.Location = new System.Drawing.Point(96, 176);
			this.textDocumentText.Name = "textDocumentText";
			this.textDocumentText.Size = new System.Drawing.Size(128, 20);
			this.textDocumentText.TabIndex = 21;
			this.textDocumentText.Tag = "document.text";
			// 
			// checkShowOnMouseOver
			// 
			this.checkShowOnMouseOver.Location = new System.Drawing.Point(8, 200);
			this.checkShowOnMouseOver.Name = "checkShowOnMouseOver";
			this.checkShowOnMouseOver.Size = new System.Drawing.Size(440, 20);
			this.checkShowOnMouseOver.TabIndex = 22;
			this.checkShowOnMouseOver.Text = "Mostra il calendario al passaggio del mouse sull'icona";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(288, 232);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 23;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(373, 232);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 24;
			this.buttonCancel.Text = "Annulla";
			// 
			// FormConfig
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(456, 263);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.checkShowOnMouseOver);
			this.Controls.Add(this.textDocumentText);
			this.Controls.Add(this.labelDocument);
			this.Controls.Add(this.textCalculatorLink);
			this.Controls.Add(this.textCalculatorText);
			this.Controls.Add(this.labelCalculator);
			this.Controls.Add(this.textNotepadLink);
			this.Controls.Add(this.textNotepadText);
			this.Controls.Add(this.labelNotepad);
			this.Controls.Add(this.textMailLink);
			this.Controls.Add(this.textMailText);
			this.Controls.Add(this.labelMail);
			this.Controls.Add(this.textBrowserLink);
			this.Controls.Add(this.textBrowserText);
			this.Controls.Add(this.labelBrowser);
			this.Controls.Add(this.textSearchLink);
			this.Controls.Add(this.textSearchText);
			this.Controls.Add(this.labelSearch);
			this.Controls.Add(this.textHomeLink);
			this.Controls.Add(this.textHomeText);
			this.Controls.Add(this.labelHome);
			this.Controls.Add(this.labelLink);
			this.Controls.Add(this.labelText);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormConfig";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Configurazione di Calendario";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		//
		// OK: salva i valori e scrive il file di configurazione
		//
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			foreach(Control c in this.Controls){
				if (c is TextBox){
					cfg.setKey((string)c.Tag,c.Text);
				}
			}
			// The flag is always saved as yes or no, matching the test the constructor applies
			// when reading it.
			if (checkShowOnMouseOver.Checked){
				cfg.setKey("showOnMouseOver","yes");
			}
			else{
				cfg.setKey("showOnMouseOver","no");
			}
			cfg.write();
		}
	}
}
