/// <summary>
/// Main prints the twelve entries of s0 in stages: entries 0–3 as they are, then all twelve in
/// double quotes with trailing commas, then entries 4–11 as they are, so the quoted list sits
/// between the opening lines and the rest.
/// </summary>
class SelfPrinter
{
 static int i;
 static void Main()
 {
  for (i = 0; i < 4; i++) System.Console.WriteLine(s0[i]);
  for (i = 0; i < 5; i++) System.Console.WriteLine('"'+s0[i]+'"'+',');
  for (i = 5; i < 12; i++) System.Console.WriteLine('"'+s0[i]+'"'+',');
  // Starting at 4 prints "};" first, which closes the quoted list.
  for (i = 4; i < 12; i++) System.Console.WriteLine(s0[i]);
 }
 static string[]s0 = {
"class SelfPrinter",
"{",
 "static int i;",
 "static string[]s0 = {",
 "};",
 "static void Main(){",
 "for (i = 0; i < 4; i++) System.Console.WriteLine(s0[i]);", 
 "for (i = 0; i < 5; i++) System.Console.WriteLine((char)34+s0[i]+(char)34+(char)44);", 
 "for (i = 5; i < 12; i++) System.Console.WriteLine((char)34+s0[i]+(char)34+(char)44);", 
 "for (i = 4; i < 12; i++) System.Console.WriteLine(s0[i]);", 
 "}", 
"}"  
 };
}
