/*
 * Maps a file name to a path that depends on the platform, then writes or reads one line of text
 * there. Both writeStringToFile and readStringFromFile resolve the path through
 * pathForDocumentsFile, so the same name reaches the same file.
 */
using UnityEngine;
using System.IO;

public class SaveLoad : MonoBehaviour {

	public string textToWrite;
	public string fileToWrite;
	
	// Use this for initialization
	void Start () {

	}
	
	//File
	public string pathForDocumentsFile( string filename )
	{
	    if (Application.platform == RuntimePlatform.IPhonePlayer)
	    {
	        // On iPhone, drops the last five characters of dataPath and then its final segment,
	        // and places the file in a Documents folder under what remains.
	        string path = Application.dataPath.Substring( 0, Application.dataPath.Length - 5 );
	        path = path.Substring( 0, path.LastIndexOf( '/' ) );
	        return Path.Combine( Path.Combine( path, "Documents" ), filename );
	    }
		
		else if(Application.platform == RuntimePlatform.Android)
		{
			string path = Application.persistentDataPath;
	        // On Android the file goes in the parent directory of persistentDataPath.
	        path = path.Substring( 0, path.LastIndexOf( '/' ) );
	        return Path.Combine( path, filename );
		}
		
	    else
	    {
		    string path = Application.dataPath;
	        // On every other platform the file goes in the parent directory of dataPath.
	        path = path.Substring( 0, path.LastIndexOf( '/' ) );
	        return Path.Combine( path, filename );
	    }
	}

	public void writeStringToFile(string str, string filename) {
		string path = pathForDocumentsFile( filename );
		// FileMode.Create replaces any existing file, so only the latest string is kept.
		FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write);
		
		StreamWriter sw = new StreamWriter(file);
		sw.WriteLine(str);
		sw.Close();	
		file.Close();

	}
	
	public string readStringFromFile(string filename) {
		string path = pathForDocumentsFile( filename );
		if(File.Exists(path)) {
			FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read);
			StreamReader sr = new StreamReader(file);

			string line = null;
			// Only the first line is returned, without its line ending.
			line = sr.ReadLine();
			sr.Close();	
			file.Close();
			
			return line;
		} else {
			return null;
		}
		
	}
}
