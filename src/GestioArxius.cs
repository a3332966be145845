/*
 * Keeps a line-based text file of up to 30 lines in a per-platform folder; by default it holds one
 * "level N :0 " entry per level. pathForDocumentsFile picks the folder. readStringFromFile returns
 * the lines and creates the default file when none exists. ReplaceLine reads the file, swaps one
 * line and rewrites the whole file through writeStringToFile. Write errors are logged and
 * swallowed, while the read paths let exceptions propagate.
 */
using UnityEngine;
using System.IO;
using System;

public class GestioArxius : MonoBehaviour {


	public static void writeStringToFile( string[] str, string filename){
		try{
			string path = pathForDocumentsFile( filename );
			
			// Create empties an existing file first, so a shorter write leaves no old text behind.
			FileStream   file = new FileStream(path, FileMode.Create, FileAccess.Write);
			StreamWriter sw = new StreamWriter(file);
			
			for(int i=0;i<str.Length;i++){
				sw.WriteLine(str[i]);
				Debug.Log("Writed : " +str[i]);
			}
			sw.Close();
			file.Close();
		}catch(Exception e){
			Debug.Log("Petada");
			Debug.Log(e.Message);
		}
	}
	
	private static string[] CreateFile(string filename){
		// Returns the default lines even when the write fails, so callers still get 30 entries,
		// from "level 1 :0 " through "level 30 :0 ".
		string[] str = new string[30];
		try{
			string path = pathForDocumentsFile(filename );			
			FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write);			
			StreamWriter sw = new StreamWriter(file);			
						
			for(int i=1;i<31;i++){
				string line = "level "+ i +" :0 ";
				str[i-1]=line;		
				sw.WriteLine(line);
			}
			sw.Close();
			file.Close();
		}catch(Exception e){
			Debug.Log(e.Message);
		}
		return str;
	}
	
	public static string[] readStringFromFile(string filename){
		// Slots past the file's last line stay null, and a file longer than 30 lines is cut at 30.
		string[] str = new string[30];
		string path = pathForDocumentsFile( filename );
		
		if(File.Exists(path)){
			FileStream file = new FileStream( path, FileMode.Open, FileAccess.Read);
			StreamReader sr = new StreamReader( file);
			
			string tmp = null;
			
			tmp = sr.ReadLine();
			for(int i=0;tmp!=null && i<30;i++){
				str[i]=tmp;
				tmp = sr.ReadLine();
			}			
			sr.Close();
			file.Close();
		}else{						
			str = CreateFile(filename);			
		}		
		return str;		
	}
	
	/// <summary>
	/// line is zero-based and is only replaced if the file has that many lines; a missing file is
	/// first created with the defaults.
	/// </summary>
	public static void ReplaceLine(string replace, int line,string filename){
		// Slots the file never filled stay null, and writeStringToFile writes each null as an
		// empty line, so the rewritten file always has 30 lines.
		string[] str = new string[30];
		string path = pathForDocumentsFile( filename );		
		if(!File.Exists(path)){
			CreateFile(filename);
		}
		if(File.Exists(path)){
			FileStream file = new FileStream( path, FileMode.Open, FileAccess.ReadWrite);
			StreamReader sr = new StreamReader( file);		
			string tmp = null;		
			tmp = sr.ReadLine();
			for(int i=0;tmp!=null && i<30;i++){
				if(i==line){
					str[i]=replace;
					tmp = sr.ReadLine();
				}else{
					str[i]=tmp;
					tmp = sr.ReadLine();
				}
			}			
			sr.Close();
			file.Close();			
		}		
		writeStringToFile(str,filename);		
	}

	public static string pathForDocumentsFile( string filename )	{

		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// Drops the last five characters of the data path and then its last segment, and
			// places the file in a Documents folder under what remains.
			string path = Application.dataPath.Substring( 0, Application.dataPath.Length - 5 );
			path = path.Substring( 0, path.LastIndexOf( '/' ) );			
			return Path.Combine( Path.Combine( path, "Documents" ), filename );
		}
		else	{

			if(Application.platform == RuntimePlatform.Android){
				string path = Application.persistentDataPath;
				// Uses the parent of persistentDataPath, not that folder itself.
				path = path.Substring( 0, path.LastIndexOf( '/' ) );
				return Path.Combine( path, filename );				
			}else{
				string path = Application.dataPath;
				// On other platforms the file goes in the parent folder of the data path.
				path = path.Substring( 0, path.LastIndexOf( '/' ) );
				return Path.Combine( path, filename );
			}
		}
	}





}
