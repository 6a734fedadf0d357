/*
 * Holds one StandardWerte, read from ./default.dat if that file exists at construction and
 * otherwise made new; getStandardWerte hands out that same instance, and saveToFile writes its
 * current state.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace eLearning
{
	/**
	* public class DateiSchnittstelle
	* keeps the default values and saves them to ./default.dat
	*/
	public class DateiSchnittstelle
	{
		private const string datei = "./default.dat";
		private StandardWerte standardWerte;

		public DateiSchnittstelle()
		{
			if (File.Exists(datei))
			{
				using (FileStream stream = File.OpenRead(datei))
					standardWerte = (StandardWerte)new BinaryFormatter().Deserialize(stream);
			}
			else
				standardWerte = new StandardWerte();
		}

		public virtual StandardWerte getStandardWerte()
		{
			return standardWerte;
		}

		public virtual void saveToFile()
		{
			// File.Create overwrites any earlier file, so each save replaces the stored values
			// whole.
			using (FileStream stream = File.Create(datei))
				new BinaryFormatter().Serialize(stream, standardWerte);
		}
	}
}
