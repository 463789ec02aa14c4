/*
 * Runs a topmost three-month calendar that stays hidden until the tray icon is hovered or clicked,
 * with a context menu that starts configured programs and links. Form1_Load builds the shared
 * ClassConfig and copies its values into link fields and menu captions. showCalendar positions and
 * reveals the form, and timer1 or MouseLeave hide it once the cursor moves away. timerChangeDay
 * fires shortly after each midnight so setIcon can change the tray icon, moon picture and zodiac
 * sign. The showOn flag ties these together, because VisibleChanged hides the form whenever it is
 * false.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace Calendario
{
    public class Form1 : System.Windows.Forms.Form
    {
        //Dichiarazioni
		private System.Windows.Forms.LinkLabel linkLabelMelvodex;
        private System.Windows.Forms.MonthCalendar monthCalendar1;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem Exit;
		private System.Windows.Forms.MenuItem goSite;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuCalculator;
		private System.Windows.Forms.MenuItem menuNotepad;
		private System.Windows.Forms.MenuItem menuBrowser;
		private System.Windows.Forms.MenuItem menuMail;
		private System.Windows.Forms.MenuItem menuHome;
		private System.Windows.Forms.MenuItem menuSearch;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuConfig;
		private System.Windows.Forms.MenuItem menuDocument;
		private System.Windows.Forms.Timer timer1;
		/// <summary>
		/// True while the calendar is meant to be shown; every hiding path clears it, and
		/// showCalendar sets it before making the form visible.
		/// </summary>
		bool showOn;
		private ClassConfig cfg;
		private string calculatorLink;
		private string notepadLink;
		private string browserLink;
		private string mailLink;
		private string homeLink;
		private string searchLink;
		/// <summary>
		/// Chooses whether hovering (true) or clicking (false) the tray icon opens the calendar.
		/// </summary>
		bool showOnMouseOver;
		private System.Windows.Forms.ImageList imgListDay;
		private System.Windows.Forms.Timer timerChangeDay;
		/// <summary>
		/// Area around the cursor at the moment the calendar opened; timer1 keeps the form open
		/// while the cursor is inside it or inside the form.
		/// </summary>
		private System.Drawing.Rectangle cursorRectangle;
		private System.Windows.Forms.ImageList imgListHolyday;
		private System.Windows.Forms.ImageList imageListMoon;
		private System.Windows.Forms.PictureBox picMoon;
		private System.Windows.Forms.PictureBox picZodiac;
		private System.Windows.Forms.ImageList imageListZodiac;
		private System.Windows.Forms.Label lblZodiac;
		/// <summary>
		/// Date last handled by setIcon; it starts at the DateTime default, so the first setIcon
		/// call always refreshes.
		/// </summary>
		private System.DateTime currentDate;
        //Inizializzazione
        public Form1()
        {
            //
            // Richiesta necessaria per il supporto della finestra di progettazione
            //
            InitializeComponent();
        }
		//
		// Lettura del file di configurazione
		//
		private void readConfiguratonFile(){
			// Needs cfg, which exists only from Form1_Load onward. showOnMouseOver becomes true
			// only for the exact lowercase text "yes".
			browserLink=cfg.getKey("browser.link");
			menuBrowser.Text=cfg.getKey("browser.text");
			mailLink=cfg.getKey("mail.link");
			menuMail.Text=cfg.getKey("mail.text");
			notepadLink=cfg.getKey("notepad.link");
			menuNotepad.Text=cfg.getKey("notepad.text");
			calculatorLink=cfg.getKey("calculator.link");
			menuCalculator.Text=cfg.getKey("calculator.text");
			homeLink=cfg.getKey("home.link");
			menuHome.Text=cfg.getKey("home.text");
			searchLink=cfg.getKey("search.link");
			menuSearch.Text=cfg.getKey("search.text");
			menuDocument.Text=cfg.getKey("document.text");
			if (cfg.getKey("showOnMouseOver")=="yes"){
				showOnMouseOver=true;
			}
			else{
				showOnMouseOver=false;
			}
		}

        //ripulisce le risorse in uso
        protected override void Dispose( bool disposing )
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.monthCalendar1 = new System.Windows.Forms.MonthCalendar();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuHome = new System.Windows.Forms.MenuItem();
			this.menuSearch = new System.Windows.Forms.MenuItem();
			this.menuBrowser = new System.Windows.Forms.MenuItem();
			this.menuMail = new System.Windows.Forms.MenuItem();
			this.menuNotepad = new System.Windows.Forms.MenuItem();
			this.menuCalculator = new System.Windows.Forms.MenuItem();
			this.menuDocument = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuConfig = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.goSite = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.Exit = new System.Windows.Forms.MenuItem();
			this.linkLabelMelvodex = new System.Windows.Forms.LinkLabel();
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.imgListDay = new System.Windows.Forms.ImageList(this.components);
			this.timerChangeDay = new System.Windows.Forms.Timer(this.components);
			this.imgListHolyday = new System.Windows.Forms.ImageList(this.components);
			this.imageListMoon = new System.Windows.Forms.ImageList(this.components);
			this.picMoon = new System.Windows.Forms.PictureBox();
			this.picZodiac = new System.Windows.Forms.PictureBox();
			this.imageListZodiac = new System.Windows.Forms.ImageList(this.components);
			this.lblZodiac = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// monthCalendar1
			// 
			this.monthCalendar1.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.monthCalendar1.AnnuallyBoldedDates = new System.DateTime[] {
																				new System.DateTime(2004, 1, 1, 0, 0, 0, 0),
																				new System.DateTime(2004, 1, 6, 0, 0, 0, 0),
																				new System.DateTime(2004, 5, 1, 0, 0, 0, 0),
																				new System.DateTime(2004, 6, 2, 0, 0, 0, 0),
																				new System.DateTime(2004, 8, 15, 0, 0, 0, 0),
																				new System.DateTime(2004, 11, 1, 0, 0, 0, 0),
																				new System.DateTime(2004, 12, 8, 0, 0, 0, 0),
																				new System.DateTime(2004, 12, 25, 0, 0, 0, 0),
																				new System.DateTime(2004, 12, 26, 0, 0, 0, 0)};
			this.monthCalendar1.BackColor = System.Drawing.Color.White;
			this.monthCalendar1.CalendarDimensions = new System.Drawing.Size(3, 1);
			this.monthCalendar1.ContextMenu = this.contextMenu1;
			this.monthCalendar1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.monthCalendar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.monthCalendar1.ForeColor = System.Drawing.Color.Black;
			this.monthCalendar1.Location = new System.Drawing.Point(0, 0);
			this.monthCalendar1.Name = "monthCalendar1";
			this.monthCalendar1.ScrollChange = 1;
			this.monthCalendar1.ShowWeekNumbers = true;
			this.monthCalendar1.TabIndex = 0;
			this.monthCalendar1.TitleBackColor = System.Drawing.Color.Maroon;
			this.monthCalendar1.TitleForeColor = System.Drawing.Color.White;
			this.monthCalendar1.TrailingForeColor = System.Drawing.Color.Gray;
			this.monthCalendar1.MouseLeave += new System.EventHandler(this.monthCalendar1_MouseLeave);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuHome,
																						 this.menuSearch,
																						 this.menuBrowser,
																						 this.menuMail,
																						 this.menuNotepad,
																						 this.menuCalculator,
																						 this.menuDocument,
																						 this.menuItem6,
																						 this.menuConfig,
																						 this.menuItem4,
																						 this.goSite,
																						 this.menuItem1,
																						 this.Exit});
			// 
			// menuHome
			// 
			this.menuHome.Index = 0;
			this.menuHome.Text = "Home";
			this.menuHome.Click += new System.EventHandler(this.menuHome_Click);
			// 
			// menuSearch
			// 
			this.menuSearch.Index = 1;
			this.menuSearch.Text = "Cerca";
			this.menuSearch.Click += new System.EventHandler(this.menuSearch_Click);
			// 
			// menuBrowser
			// 
			this.menuBrowser.Index = 2;
			this.menuBrowser.Text = "Browser";
			this.menuBrowser.Click += new System.EventHandler(this.menuBrowser_Click);
			// 
			// menuMail
			// 
			this.menuMail.Index = 3;
			this.menuMail.Text = "Posta";
			this.menuMail.Click += new System.EventHandler(this.menuMail_Click);
			// 
			// menuNotepad
			// 
			this.menuNotepad.Index = 4;
			this.menuNotepad.Text = "Blocco notes";
			this.menuNotepad.Click += new System.EventHandler(this.menuNotepad_Click);
			// 
			// menuCalculator
			// 
			this.menuCalculator.Index = 5;
			this.menuCalculator.Text = "Calcolatrice";
			this.menuCalculator.Click += new System.EventHandler(this.menuCalculator_Click);
			// 
			// menuDocument
			// 
			this.menuDocument.Index = 6;
			this.menuDocument.Text = "Documenti";
			this.menuDocument.Click += new System.EventHandler(this.menuDocument_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 7;
			this.menuItem6.Text = "-";
			// 
			// menuConfig
			// 
			this.menuConfig.Index = 8;
			this.menuConfig.Text = "Configura...";
			this.menuConfig.Click += new System.EventHandler(this.menuConfig_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 9;
			this.menuItem4.Text = "-";
			// 
			// goSite
			// 
			this.goSite.Index = 10;
			this.goSite.Text = "Calendario by calendar-home.example";
			this.goSite.Click += new System.EventHandler(this.goSite_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 11;
			this.menuItem1.Text = "-";
			// 
			// Exit
			// 
			this.Exit.Index = 12;
			this.Exit.Text = "Exit";
			this.Exit.Click += new System.EventHandler(this.Exit_Click);
			// 
			// linkLabelMelvodex
			// 
			this.linkLabelMelvodex.ActiveLinkColor = System.Drawing.Color.Navy;
			this.linkLabelMelvodex.BackColor = System.Drawing.Color.White;
			this.linkLabelMelvodex.LinkColor = System.Drawing.Color.Navy;
			this.linkLabelMelvodex.Location = new System.Drawing.Point(424, 136);
			this.linkLabelMelvodex.Name = "linkLabelMelvodex";
			this.linkLabelMelvodex.Size = new System.Drawing.Size(112, 16);
			this.linkLabelMelvodex.TabIndex = 1;
			this.linkLabelMelvodex.TabStop = true;
			this.linkLabelMelvodex.Text = "Calendario by calendar-home.example";
			this.linkLabelMelvodex.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.linkLabelMelvodex.VisitedLinkColor = System.Drawing.Color.Navy;
			this.linkLabelMelvodex.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMelvodex_LinkClicked);
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.ContextMenu = this.contextMenu1;
			this.notifyIcon1.Text = "";
			this.notifyIcon1.Visible = true;
			this.notifyIcon1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseMove);
			this.notifyIcon1.Click += new System.EventHandler(this.notifyIcon1_Click);
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// imgListDay
			// 
			this.imgListDay.ImageSize = new System.Drawing.Size(16, 16);
			this.imgListDay.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListDay.ImageStream")));
			this.imgListDay.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// timerChangeDay
			// 
			this.timerChangeDay.Interval = 500;
			this.timerChangeDay.Tick += new System.EventHandler(this.timerChangeDay_Tick);
			// 
			// imgListHolyday
			// 
			this.imgListHolyday.ImageSize = new System.Drawing.Size(16, 16);
			this.imgListHolyday.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListHolyday.ImageStream")));
			this.imgListHolyday.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imageListMoon
			// 
			this.imageListMoon.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListMoon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMoon.ImageStream")));
			this.imageListMoon.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// picMoon
			// 
			this.picMoon.BackColor = System.Drawing.Color.White;
			this.picMoon.Location = new System.Drawing.Point(176, 136);
			this.picMoon.Name = "picMoon";
			this.picMoon.Size = new System.Drawing.Size(16, 16);
			this.picMoon.TabIndex = 3;
			this.picMoon.TabStop = false;
			// 
			// picZodiac
			// 
			this.picZodiac.BackColor = System.Drawing.Color.White;
			this.picZodiac.Location = new System.Drawing.Point(208, 136);
			this.picZodiac.Name = "picZodiac";
			this.picZodiac.Size = new System.Drawing.Size(16, 16);
			this.picZodiac.TabIndex = 4;
			this.picZodiac.TabStop = false;
			// 
			// imageListZodiac
			// 
			this.imageListZodiac.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListZodiac.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListZodiac.ImageStream")));
			this.imageListZodiac.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// lblZodiac
			// 
			this.lblZodiac.BackColor = System.Drawing.SystemColors.Window;
			this.lblZodiac.ForeColor = System.Drawing.Color.Silver;
			this.lblZodiac.Location = new System.Drawing.Point(232, 136);
			this.lblZodiac.Name = "lblZodiac";
			this.lblZodiac.Size = new System.Drawing.Size(192, 16);
			this.lblZodiac.TabIndex = 5;
			this.lblZodiac.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblZodiac.Click += new System.EventHandler(this.lblZodiac_Click);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(574, 158);
			this.ControlBox = false;
			this.Controls.Add(this.lblZodiac);
			this.Controls.Add(this.picZodiac);
			this.Controls.Add(this.picMoon);
			this.Controls.Add(this.linkLabelMelvodex);
			this.Controls.Add(this.monthCalendar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form1";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.TopMost = true;
			this.Load += new System.EventHandler(this.Form1_Load);
			this.VisibleChanged += new System.EventHandler(this.Form1_VisibleChanged);
			this.ResumeLayout(false);

		}
        [STAThread]
        static void Main() 
        {
            // Application.Run shows the form, but Form1_VisibleChanged hides it at once because
            // showOn is false, leaving only the tray icon.
            Application.Run(new Form1());
        }

		//
        // Richieste di azione nel momento in cui viene caricato
		// l'assembly, prima di essere visualizzato
		//
		private void Form1_Load(object sender, System.EventArgs e)
        {
			showOn=false;
			// cfg is created here rather than in the constructor, so nothing that reads it may run
			// earlier.
			cfg=new ClassConfig();
			readConfiguratonFile();
			setIcon();
			//
			// posizionamento del calendario
			//
            monthCalendar1.Location=new Point(0,0);
			// Fits the form to the calendar plus two pixels for the border.
			this.Size=new Size(monthCalendar1.Width+2,monthCalendar1.Height+2);
			timerChangeDay.Interval=500;
			// The first tick comes half a second after loading; timerChangeDay_Tick then
			// reschedules itself for just after the next midnight.
			timerChangeDay.Start();
		}
        //
        // link al mio sito quando si clicca sul calendario
		//
        private void linkLabelMelvodex_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://www.calendar-home.example/go.asp?prg=calendar");
        }
        //
        // Setta sull'icona del task l'icona del calendario giusta
        //
        private void setIcon(){
            //
            // Icone giorn
            //
			bool festivo=false;
			DateTime adesso;
			adesso=System.DateTime.Today;
			// Does nothing unless the date has changed since the last call, so the call made on
			// every showCalendar costs little.
			if(!DateTime.Equals(currentDate.Date,adesso.Date)){
				setMoon(adesso);
				setZodiac(adesso);
				currentDate=adesso;
				try{
					// Holidays match on month and day only and ignore the stored year, so 25
					// December of any year matches.
					foreach(DateTime dt in monthCalendar1.AnnuallyBoldedDates){
						if (dt.Month==adesso.Month && dt.Day==adesso.Day){
							festivo=true;
							break;
						}
					}
					if(System.DateTime.Today.DayOfWeek==DayOfWeek.Sunday || festivo==true){
						// The image is picked by day of month, indexes 1 to 31. If the lookup or
						// conversion throws, image 0 of the workday list is used.
						notifyIcon1.Icon=System.Drawing.Icon.FromHandle( ((Bitmap)(imgListHolyday.Images[currentDate.Day])).GetHicon() ); 
					}else{
						notifyIcon1.Icon=System.Drawing.Icon.FromHandle( ((Bitmap)(imgListDay.Images[currentDate.Day])).GetHicon() );
					}
				}catch{
					notifyIcon1.Icon=System.Drawing.Icon.FromHandle(((Bitmap)(imgListDay.Images[0])).GetHicon());
				}
			}
        }
		private void setMoon(DateTime dt){
			int imgMoon=moonFase(dt);
			// -1 means the year lies outside 551 to 2199, where moonFase has no rule, so the
			// picture is hidden.
			if (imgMoon==-1){
				picMoon.Visible=false;
				return;
			}
			// Scales the 0 to 29 phase value onto image indexes 0 to 14: 15 gives Math.Round(7.24)
			// = 7, and 29 gives 14.
			imgMoon=(int)Math.Round(imgMoon * 14.0 / 29.0);
			if (imgMoon>14){
				imgMoon=0;
			}
			picMoon.Image = imageListMoon.Images[imgMoon];
		}
		private void setZodiac(DateTime dt){
			//Devo fare il confronto tra il mese e venire fuori con il segno che va
			// in pratica creo questo con i dati del mese e del giorno attuali
			int g=(dt.Month)*100+ dt.Day;
			//Inizializzo la label del segno fuori al form
			int iconaZodiac=0;
			// g packs the date as month*100+day, so 15 March becomes 315. The ranges are tested in
			// order, and the final else takes what is left, 220 to 320 (20 February to 20 March).
			string testo;
			//E adesso esamino il parametro g
			//Quindi incrocio questo valore con il mese e il giorno attuali
			// in questo modo da venire fuori con il segno
			if (g>=321 && g<=420){
				testo="Ariete 21/03 ÷ 20/04";
				iconaZodiac=0;
			}
			else if (g>=421 && g<=521){
				testo="Toro 21/04 ÷ 21/05";
				iconaZodiac=1;
			}
			else if (g>=522 && g<=621) {
				testo="Gemelli 22/05 ÷ 21/06";
				iconaZodiac=2;
			}
			else if (g>=622 && g<=722){
				testo="Cancro 22/06 ÷ 22/07";
				iconaZodiac=3;
			}
			else if (g>=723 && g<=822){
				testo="Leone 23/07 ÷ 22/08";
				iconaZodiac=4;
			}
			else if(g>=823 && g<=922)  {
				testo="Vergine 23/08 ÷ 22/09";
				iconaZodiac=5;
			}
			else if(g>=923 && g<=1022)  {
				testo="Bilancia 23/09 ÷ 22/10";
				iconaZodiac=6;
			}
			else if(g>=1023 && g<=1121)  {
				testo="Scorpione 23/10 ÷ 21/11";
				iconaZodiac=7;
			}
			else if(g>=1122 && g<=1221)  {
				testo="Sagittario 22/11 ÷ 21/12";
				iconaZodiac=8;
			}
			else if(g>=1222 && g<=1231 || g>=101 && g<=121)  {
				// This sign spans the year end, so it matches two ranges, 1222 to 1231 and 101 to
				// 121.
				testo="Capricorno 22/12 ÷ 21/01";
				iconaZodiac=9;
			}
			else if(g>=122 && g<=219)  {
				testo="Acquario 22/01 ÷ 19/02";
				iconaZodiac=10;
			}
			else{
				testo="Pesci 20/02 ÷ 20/03";
				iconaZodiac=11;
			}
			//Vado dentro ad imageListZodiac e prendo la LA cella copn l'immagine
			//del segno relativo al giorno attuale
			picZodiac.Image = imageListZodiac.Images[iconaZodiac];
			//Prendo in lblZodiac il testo relativo al giorno in cui sono
			lblZodiac.Text=testo;
		}
        //
        // Gestione del mouse over e dell'apertura delcalendario sul task a sinistra vicino alle icone
        //
        private void notifyIcon1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // In hover mode any movement over the tray icon opens the calendar; showCalendar
            // ignores the call while it is already open.
            if (showOnMouseOver){
                showCalendar();
            }
        }
        //
        // nascondo l'applicazione quando il mouse esce fuori dall'area
        //
        private void monthCalendar1_MouseLeave(object sender, System.EventArgs e)
        {
            // MouseLeave also fires when the cursor moves onto the label or pictures inside the
            // form, so the form is hidden only once the cursor is outside the form's bounds.
            if (! this.Bounds.Contains(Cursor.Position)){
                timer1.Stop();
				this.Visible=false;
                showOn=false;
			}
        }
		//
		// messaggio emesso nel momento in cui l'utente seleziona EXIT
		//
        private void Exit_Click(object sender, System.EventArgs e)
        {
			timer1.Stop();
            Application.Exit();
        }
        //
        // Link sul menu popup che porta al mio sito
        //
        private void goSite_Click(object sender, System.EventArgs e)
        {
            execute("http://www.calendar-home.example/?prg=calendar");
        }
		private void menuCalculator_Click(object sender, System.EventArgs e)
		{
			execute(calculatorLink);
		}
        private void menuNotepad_Click(object sender, System.EventArgs e)
        {
			execute(notepadLink);
        }
        private void execute(string process)
        {
			// Hides the calendar before Process.Start, which accepts an executable name, a URL or
			// a folder path; any failure shows a not-found message with the requested text.
			timer1.Stop();
			this.Visible=false;
            showOn=false;
			try{
				Process.Start(process);
			}
			catch{
				MessageBox.Show(process + " non trovato.","Calendario",System.Windows.Forms.MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
        }

		private void menuBrowser_Click(object sender, System.EventArgs e)
		{
			execute(browserLink);
		}

		private void menuMail_Click(object sender, System.EventArgs e)
		{
			execute(mailLink);
		}

		private void menuHome_Click(object sender, System.EventArgs e)
		{
			execute(homeLink);
		}

		private void menuSearch_Click(object sender, System.EventArgs e)
		{
			execute(searchLink);
		}
        private void menuConfig_Click(object sender, System.EventArgs e)
        {
            timer1.Stop();
            this.Visible=false;
            showOn=false;
			// Apro la finestra di configurazione
			FormConfig newForm = new FormConfig(cfg);
            // FormConfig gets the same ClassConfig instance, so any value it changes there is read
            // back right after the modal dialog closes.
            newForm.ShowDialog(this);
            newForm.Dispose();

			// Reapplies cfg to the link fields and menu captions.
			readConfiguratonFile();
			}
        private void menuDocument_Click(object sender, System.EventArgs e)
        {
            // Always opens the user's Personal folder; document.link from the configuration is not
            // used here.
            execute(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
        }
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Polls at the WinForms default interval of 100 ms, since none is set, and hides the
			// calendar once the cursor is outside both the form and cursorRectangle. This lets the
			// cursor travel from the tray icon to the form without closing it.
			if(showOn){
				Point pt = Cursor.Position;
				if (! this.Bounds.Contains(pt) && !cursorRectangle.Contains(pt)){
					timer1.Stop();
					this.Visible=false;
					showOn=false;
				}
			}
		}
		private void Form1_VisibleChanged(object sender, System.EventArgs e)
		{
			// Keeps the form invisible while showOn is false, which is why showCalendar sets
			// showOn before Visible.
			if (showOn==false){
				this.Visible=false;
			}
		}
		//
		// temporizzatore per il cambio di imageIcon a mezzanotte
		//
		private void timerChangeDay_Tick(object sender, System.EventArgs e)
		{
			DateTime r;
			r=System.DateTime.Today;
			timerChangeDay.Stop();
			setIcon();
			// Time left until next midnight. Ticks are 100-nanosecond units, so dividing by 10000
			// gives milliseconds, and 800 ms more makes the tick land after the date changes: at
			// 23:00 this is 3,600,000 + 800 = 3,600,800.
			TimeSpan ts=r.AddDays(1).Subtract(DateTime.Now);
			long wait=ts.Ticks/10000 + 800;
			// Interval is an int, so longer waits are capped.
			if (wait>Int32.MaxValue){ 
				timerChangeDay.Interval=Int32.MaxValue;
			}
			else{
				timerChangeDay.Interval=(int)wait;
			}
			timerChangeDay.Start();
		}
		private int moonFase(DateTime dt){
			int anno=dt.Year;
			int m;
			// For 2024, aureo = 2024 % 19 + 1 = 11 and epacta = 110 % 30 = 20, and the 1900 to
			// 2199 branch gives m = 19. On 10 March e[3] is 0, so the result is (19 + 0 + 10) % 30
			// = 29.
			int aureo=anno%19+1;
			int epacta=(11*(aureo-1))%30;
			// Indexed directly by dt.Month, 1 to 12.
			int[] e={0,0,1,0,1,2,3,4,5,7,7,9,9};
			if(anno>=551 && anno<=1582)
				m=epacta+8;
			else if (anno>=1583&&anno<=1699)
				m=epacta+1;
			else if(anno>=1700&&anno<=1899)
				m=epacta;
			else if (anno>=1900&&anno<=2199)
				m=epacta-1;
			else
				return -1;
			// m is at least -1 and the day at least 1, so the sum is never negative and the result
			// stays within 0 to 29.
			return (m+e[dt.Month]+dt.Day)%30;
		}
		private void lblZodiac_Click(object sender, System.EventArgs e)
		{
		}

		private void notifyIcon1_Click(object sender, System.EventArgs e)
		{
			// Click mode only; hover mode opens on MouseMove instead.
			if (showOnMouseOver==false){
				showCalendar();
			}
		}
		private void showCalendar(){
			if (showOn==false){
				// Set before Visible changes, otherwise Form1_VisibleChanged would hide the form
				// again.
				showOn=true;
				//rettangolo intorno al mouse
				cursorRectangle.Location=Cursor.Position;
				// The hover rectangle is 26x26, 13 pixels on each side of the cursor.
				cursorRectangle.Offset(-13,-13);
				cursorRectangle.Size=new Size(26,26);
				// Refreshes today's date on every opening, since the form stays loaded across
				// midnight.
				monthCalendar1.TodayDate=System.DateTime.Now;
				monthCalendar1.SetDate(monthCalendar1.TodayDate.AddMonths(-1));
				monthCalendar1.SetDate(monthCalendar1.TodayDate);
				//
				// posizionamento del form in base alla posizione del mouse
				//
				Screen s=Screen.FromPoint(Cursor.Position);
				// A cursor in the right half of its screen right-aligns the form to the working
				// area, otherwise it is left-aligned. The vertical test works the same way, so the
				// form opens in the corner nearest the cursor.
				if (Cursor.Position.X > (s.Bounds.Left + s.Bounds.Width/2)) {
					//pre-posiziono il calendario dalla parte destra per evitare lo scrolling orizzontale nel caso partisse a sinistra
					this.Left= s.WorkingArea.Right - this.Width;
				}
				else{
					this.Left=s.WorkingArea.Left;
				}
				// stesso discorso per il caso siamo nella metà superiore
				if (Cursor.Position.Y > (s.Bounds.Top + s.Bounds.Height/2)){
					this.Top = s.WorkingArea.Bottom - this.Height;
				}
				else{
					this.Top = s.WorkingArea.Top;
				}
				this.Visible=true;
				timer1.Start();
				// Also updates the tray icon, moon and zodiac if the date changed since the last
				// update.
				setIcon();
			}
		}
	}
}
