/*
 * Makes a random code from the text of a new GUID, keeping only letters and digits, so the hyphens
 * are dropped.
 */
using System;

namespace libSystem
{
  public class csVerificationCode
  {
    public static string New()
    {
      char[] input = Guid.NewGuid().ToString().ToCharArray();
      String output = "";
      foreach (char c in input)
      {
          if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9'))
          {
              output += c;
          }
      }
    return output;
    }
  }
}
