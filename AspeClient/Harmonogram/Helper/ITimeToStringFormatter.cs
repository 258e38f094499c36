/*
 * Formats a time into a StringBuilder in one of several selectable styles, with a description for
 * each style index.
 */
using System;
using System.Text;


namespace AspeClient.Harmonogram.Helper
{
  public interface ITimeToStringFormatter
  {
    void TimeToString (StringBuilder sb, DateTime cas);

    byte TypFormatovani
    {
      get;
      set;
    }

    string PopisFormatovani (byte index);

    byte PocetDruhuFormatovani
    {
      get;
    }

    string[] PopisyFormatovani
    {
      get;
    }
  }
}
