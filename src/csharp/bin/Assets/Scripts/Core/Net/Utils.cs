using UnityEngine;
using System;

namespace Core.Net
{
	public class Utils
	{

	   //Converts bytes to readable text, control characters are shown by their code
	   public static string ASCIIToString(byte[] data, int i = 0)
		{
			string result = string.Empty;

			for( ; i < data.Length; i++)
			{
				byte currentByte  = data[i];

				if(currentByte == 0)
				{
					continue; // ignore null bytes
				}

				char character		  = Convert.ToChar(currentByte);
				int charCode 		  = Convert.ToInt32(character);

				if(charCode >= 32) //space
				{
					result += character;
				}
				else
				{
					result += "(" + charCode + ")";
				}
			}

			return result;
		}
        
        

		//Drag + shift N bytes at a time
		public static byte[] ShiftN(byte[] array, int offset)
		{
			byte[] newArray = new byte[array.Length];
			int i;
			for (i = offset; i < array.Length; i++)
			{
				newArray[i - offset] = array[i];
			}
            return newArray;
		}
	}
}
