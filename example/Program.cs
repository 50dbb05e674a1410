using System;
using System.Globalization;
using UnityEngine;

// The start: does the engine's part for the menu scripts, one typed line at a time.
CultureInfo.CurrentCulture=CultureInfo.InvariantCulture;
Scene scene=new Scene();
string line;
while(!Application.quitCalled&&(line=Console.ReadLine())!=null){
	try{
		Console.Write(scene.Run(line));
	}catch(Exception e){
		// As Unity's console, an error in one script is shown and the game goes on.
		Console.Error.WriteLine(e.GetType().Name+": "+e.Message);
	}
}
