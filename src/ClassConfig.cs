/*
 * Holds the calendar's settings as string pairs in one Hashtable. The constructor adds defaults
 * and then overwrites each one that appSettings supplies. getKey and setKey read and change the
 * table in memory only, and write saves the table into the application's XML configuration file.
 * document.link is never read from or written to the file, so it lives only in memory.
 */
using System;
using System.Configuration;
using System.Collections;
using System.Xml;

namespace Calendario
{
	//
	// Classe di configurazione
	//
	public class ClassConfig{
		
		/// <summary>
		/// Maps keys such as "home.link" to string values; write casts every value back to string.
		/// </summary>
		Hashtable cfg;
		
		// Allocazione ed inizializzazione
		public ClassConfig()
		{
			cfg = new Hashtable();
			cfg.Add("home.link", "http://www.calendar-home.example");
			cfg.Add("home.text", "My Home");
			cfg.Add("search.link", "http://www.google.it");
			cfg.Add("search.text", "Cerca nel web");
			cfg.Add("browser.link", "iexplore.exe");
			cfg.Add("browser.text", "Browser");
			cfg.Add("mail.link", "msimn.exe");
			cfg.Add("mail.text", "Posta");
			cfg.Add("notepad.link", "notepad.exe");
			cfg.Add("notepad.text", "Blocco note");
			cfg.Add("calculator.link", "calc.exe");
			cfg.Add("calculator.text", "Calcolatrice");
			cfg.Add("document.link", "");
			cfg.Add("document.text", "Documenti");
			cfg.Add("showOnMouseOver", "yes");
			// Runs after the defaults are added, so a value found in appSettings replaces its
			// default and a missing one keeps it.
			readConfiguratonFile(); 
		}

		private void readConfiguratonFile(){
			readConfigurationKey("browser.link");
			readConfigurationKey("browser.text");
			readConfigurationKey("mail.link");
			readConfigurationKey("mail.text");
			readConfigurationKey("notepad.link");
			readConfigurationKey("notepad.text");
			readConfigurationKey("calculator.link");
			readConfigurationKey("calculator.text");
			readConfigurationKey("home.link");
			readConfigurationKey("home.text");
			readConfigurationKey("search.link");
			readConfigurationKey("search.text");
			readConfigurationKey("document.text");
			readConfigurationKey("showOnMouseOver");
		}

		private void readConfigurationKey(string key){
			try{
				// A key absent from appSettings yields null, whose ToString throws; the empty
				// catch then leaves the current value untouched.
				cfg[key]=System.Configuration.ConfigurationSettings.AppSettings[key].ToString();
			}
			catch{}
		}

		//
		// get configuration
		//
		public string getKey(string k){
			try{
				// The Hashtable indexer returns null for an unknown key, so ToString throws and
				// the caller gets an empty string instead.
				return cfg[k].ToString();
			}
			catch{
				return "";
			}
		}
		
		//
		// set configuration
		//
		public void setKey(string k,string v){
			try{
				// The indexer adds a new key or replaces an existing value; nothing reaches the
				// file until write is called.
				cfg[k]=v;
			}
			catch{}
		}

		//
		// Scrittura della configurazione nel file di testo
		//
        public void write()
        {
			// nome del file di configurazione
			string configFileName = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
			// creazione del file delle configurazioni
			XmlDocument configFile = new XmlDocument();
			// senza file si parte da una configurazione vuota
			if (System.IO.File.Exists(configFileName)){
				configFile.Load(configFileName);
			}
			else{
				// A fresh document needs a configuration root, because appSettings is later
				// appended under DocumentElement.
				configFile.AppendChild(configFile.CreateElement("configuration"));
			}

			XmlNode node;
			// Each entry updates the value attribute of its matching add element or, if there is
			// none, gets a new add element under appSettings, which is created first when missing.
			// Hashtable enumeration does not follow insertion order, so new elements are appended
			// in no fixed order.
			foreach(System.Collections.DictionaryEntry d in cfg){
				node=configFile.SelectSingleNode("/configuration/appSettings/add[@key='" + d.Key + "']");
				if (node==null){
					if ((string)d.Key!="document.link"){
						node=configFile.CreateNode(XmlNodeType.Element,"add",null);
						XmlAttribute key=configFile.CreateAttribute("key");
						key.Value=(string)d.Key;
						XmlAttribute val=configFile.CreateAttribute("value");
						val.Value=(string)d.Value;
						node.Attributes.Append(key);
						node.Attributes.Append(val);
						XmlNode appSettings = configFile.SelectSingleNode("/configuration/appSettings");
						if (appSettings==null){
							XmlNode n=configFile.CreateNode(XmlNodeType.Element,"appSettings",null);
							appSettings=configFile.DocumentElement.AppendChild(n);
						}
						appSettings.AppendChild(node);
					}
				}
				else{
					if ((string)d.Key!="document.link"){
						node.Attributes.GetNamedItem("value").Value=(string)d.Value;
					}
				}
			}
			// Saves the whole document, so elements loaded from the file but not touched above are
			// written back unchanged.
			configFile.Save(configFileName);
		}
	}
}
