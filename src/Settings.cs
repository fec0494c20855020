/*
 * Holds the player's name, the best score for each mode, volumes and the HUD color, stored as XML
 * in settings.xml under the user's application data folder. GetSettings reads that file, or
 * returns a fresh object with default values when it is missing, and Save writes the current
 * object back in its place.
 */
using Microsoft.Xna.Framework;
using System.IO;
using System.Xml.Serialization;

namespace Blood_West_Tom_Revenge
{
    public class Settings
    {
        public string PlayerName { get; set; }
        public int HightscoreStandard { get; set; }
        public int HightscoreSurvival { get; set; }
        public int HightscoreStory { get; set; }
        public int BackgroundSound { get; set; }
        public int Sound { get; set; }
        public Color HUDColor { get; set; }

        /// <summary>
        /// With no file present, every property keeps its default: PlayerName is null and the
        /// numbers are 0.
        /// </summary>
        public static Settings GetSettings()
        {
            Settings ret = null;
            string path = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "settings.xml");

            if (File.Exists(path))
            {
                using (FileStream stream = new FileStream(path, FileMode.Open))
                {
                    // XmlSerializer reads and writes the public read-write properties through the
                    // implicit parameterless constructor, so all seven are stored and restored.
                    var serializer = new XmlSerializer(typeof(Settings));
                    ret = serializer.Deserialize(stream) as Settings;
                    stream.Close();
                }
            }
            else
            {
                ret = new Settings();
            }
            return ret;
        }

        public void Save()
        {
            string path = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "settings.xml");


            if (File.Exists(path))
            {
                //If settings file exists, delete so we can rewrite the file
                File.Delete(path);
            }
            using (FileStream stream = new FileStream(path, FileMode.Create))
            {
                var serializer = new XmlSerializer(typeof(Settings));
                serializer.Serialize(stream, this);
                stream.Close();
            }
        }

    }
}
