/*
 * Holds user preferences and stores them as a data-contract XML file under the user's Personal
 * folder. Load returns defaults when the file is missing and otherwise deserializes it.
 * DataContractSerializer runs no field initializers, so members absent from the file come back as
 * zero, false or null; for that reason Load restores the font name and size. Save overwrites the
 * whole file.
 */
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using StringTables;

namespace AppShell
{
	[DataContract(Name = "Settings", Namespace = "")]
	public class Settings
	{
		[DataMember(Name = "checkUpdates")]
		public bool CheckUpdates = true;
		[DataMember(Name = "FontName")]
		public string FontName = StringTable.GetString1();
		[DataMember(Name = "FontPoints")]
		public int FontPoints = 9;
		[DataMember(Name = "WindowMaximized")]
		public bool WindowMaximized;
		[DataMember(Name = "WindowPosition")]
		public Rectangle WindowPosition = new Rectangle(0, 0, -1, -1);
		[DataMember(Name = "WindowTreeWidth")]
		public int WindowTreeWidth = -1;
		[DataMember(Name = "hideBridavanPlusInfo")]
		public bool HideBridavanPlusInfo;
		[DataMember(Name = "disableFinsqlDetection")]
		public bool DisableFinsqlDetection;

		public static Settings Load()
		{
			if (!File.Exists(GetSettingsFilePath()))
				return new Settings();

			using (FileStream fs = File.OpenRead(GetSettingsFilePath()))
			{
				DataContractSerializer serializer = new DataContractSerializer(typeof(Settings));
				Settings rv = (Settings)serializer.ReadObject(fs);
				if (string.IsNullOrWhiteSpace(rv.FontName)) rv.FontName = StringTable.GetString1();
				// A stored size of 0, whether missing from the file or saved as zero, is replaced
				// with the default of 9.
				if (rv.FontPoints == 0) rv.FontPoints = 9;
				fs.Close();
				return rv;
			}
		}

		public void Save()
		{
			// File.Create replaces any existing file but does not create the folder, so the folder
			// from GetSettingsFilePath must already exist.
			using (FileStream fs = File.Create(GetSettingsFilePath()))
			{
				DataContractSerializer serializer = new DataContractSerializer(typeof(Settings));
				serializer.WriteObject(fs, this);
				fs.Close();
			}
		}

		static string GetSettingsFilePath()
		{
			// Load and Save both use this path: the Personal folder plus two names taken from
			// StringTable.
			return Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), StringTable.GetString2(),
				StringTable.GetString3());
		}
	}
}
