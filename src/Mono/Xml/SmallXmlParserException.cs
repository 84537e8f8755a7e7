/*
 * Exception for XML parse errors whose message ends in "msg. At (line,column)" and which also
 * keeps line and column as read-only properties.
 */
using System;
using System.Xml.Serialization;

namespace Mono.Xml
{
	internal class SmallXmlParserException : SystemException
	{
		private int line;
		private int column;

		public SmallXmlParserException (string msg, int line, int column)
			: base (String.Format ("{0}. At ({1},{2})", 
			msg, line, column))
		{
			this.line = line;
			this.column = column;
		}

		public int Line {
			get { return line; }
		}

		public int Column {
			get { return column; }
		}
	}
}
