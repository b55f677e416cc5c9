// ExtCore stream reader class, built off the .NET stream reader to have access to all functionality in the stream reader, but, giving opportunities to change how it operates in the future if needed by the system

using System.IO;
using System.Text;

namespace ExtCore
{
	// Object to store stream reader functions
	public class ExtCore_StreamReader : StreamReader
	{
		public ExtCore_Context context; // The ExtCore context that is calling this stream reader

		// Constructor
		public ExtCore_StreamReader(ExtCore_Context context, string strPath) : base(strPath)
		{
			this.context = context; // Store off the ExtCore context that is calling this stream reader
		}

		// Read a line from a file
		public static string ReadLine(ExtCore_Context context, StreamReader streamreader)
		{
			StringBuilder sbReturn = new StringBuilder(4096);                 // Set the initial buffer size and declare our line to be returned
			bool booIsWithinQuotes = false;                                  // We are not within a quote, by default, since this is the beginning of the line
			int intChar;                                                        // Specifies an empty integer that will be a character's ASCII identification number when it comes in
			char chrCharacter;                                                     // Just casting chr to write character to the string builder
			// The quote that opened the quoted run; only the same character closes it, so "it's"
			// inside double quotes stays quoted.
			char chrOpeningQuote = ' ';

			while (true)
			{
				intChar = streamreader.Read(); // Obtain the current character in the stream
				if (intChar == -1)
				{
					// End of stream returns what was collected, so an empty string can mean either
					// an empty last line or no data left.
					return sbReturn.ToString();                     // We have reached the end of the stream.
				}
;          // End If (-1)region
				if (intChar == '\r')
				{
					intChar = streamreader.Peek(); // Get the next character (it needs to be a \n...)
					if (intChar == -1)
					{
						return sbReturn.ToString();
					}  // we have reached the end of the stream.
;             // End IF (=/= #13)region
					if (intChar == '\n')                // Pointing at CRLF.
					{
						// The LF of a CRLF pair is consumed so the next call does not return an
						// empty line.
						streamreader.Read();           // We are at CRLF, move past it.
					}
					;             // End IF (=/= #10)region
					return sbReturn.ToString();                         // We have reached the end of the line!!!! (#13)
				}
				;          // END IF   
				chrCharacter = (char)intChar;                    // cast the integer to a character
				if (booIsWithinQuotes == true)
				{
					if (chrCharacter == chrOpeningQuote)
					{
						booIsWithinQuotes = false; // we are now outside a quote
					}
					;                   // END IF (chrOpeningQuote)region
				}
				else // ELSE we are not within quotes now try to split anything
				{
					if (intChar == '\n')
					{
						return sbReturn.ToString(); // we have reached the end of the line!!!!   (#13 #10)
					}
					;                   // END IF (=/= chrLineBreak)region
					if ((chrCharacter == '\'' || chrCharacter == '"'))
					{
						booIsWithinQuotes = true; // We are within quotations, at the first quote.
						chrOpeningQuote = chrCharacter;                    // store off the opening quote, so that when we close a quote it is only closed if it is the same type as we opened with
					}
					;                   // End of split if (assumed to be a quote)
				}
				;          // END sqrd broken Quote IF

				// Add character to the string buffer
				sbReturn.Append(chrCharacter);
			}
			;
		}
	}
}
