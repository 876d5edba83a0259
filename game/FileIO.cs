using UnityEngine;
using System.IO;
using System.Collections;

public class FileIO 
{
	public FileIO()
	{
	}
	
	/// <summary>
	/// Any exception yields false instead of propagating; append false replaces existing content.
	/// </summary>
	public static bool WriteStringToFile(string filePath, string data, bool append)
	{
		try
		{
			StreamWriter sw = new StreamWriter(filePath, append);
			sw.Write(data);
			sw.Close();
			return true;
		}
		catch(System.Exception )
		{
			return false;
		}
	}
	
	/// <summary>
	/// One entry per line, with line endings removed. A missing file or read error returns whatever
	/// was gathered, possibly empty, never null.
	/// </summary>
	public static ArrayList ReadFileToStrings(string filePath)
	{
		ArrayList dataArray = new ArrayList();
		try
		{
			// Make sure the file exists.
			if (File.Exists(filePath) == false)
			{
				return dataArray;
			}
			
			// Reads the file.
			string data;
			StreamReader sr = new StreamReader(filePath);

			// Read the first line by hand.
			data = sr.ReadLine();
			if (data != null)
			{
				dataArray.Add (string.Copy(data));
			}
			
			// Read the remaining lines via a loop.
			while (data != null)
			{
				// Read next line.
				data = sr.ReadLine();
				if (data != null)
				{
					dataArray.Add (string.Copy(data));
				}
			}
		
			// Clean up
			sr.Close();
			return dataArray;
		}
		catch(System.Exception )
		{
			return dataArray;
		}
	}
	
	public static bool FileExists(string filePath)
	{
		try
		{
			return File.Exists(filePath);
		}
		catch (System.Exception)
		{
			return false;
		}
	}
}
