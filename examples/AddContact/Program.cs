// Example: logs on to an ACT! database through k2Act7pt, saves one contact and logs off.
namespace AddContact {
public static class Program {
  public static int Main (string[] args) {
    // With fewer than seven arguments (connection details plus three name parts), it prints usage
    // and exits with 2.
    if (args.Length < 7) {
      System.Console.WriteLine("usage: AddContact user password host database first middle last [field=value ...]");
      return 2;
    }
    int Result = k2Act7pt.Units.k2Act7pt.LogOn(args[0], args[1], args[2], args[3]);
    System.Console.WriteLine("LogOn: " + Result);
    // Contact steps run only when LogOn returns 0; that result is the exit code either way.
    if (Result == 0) {
      k2Act7pt.Units.k2Act7pt.CreateContact(args[4], args[5], args[6]);
      for (int I = 7; I < args.Length; I++) {
        // Each extra argument splits at its first '=': "City=Boston" gives field "City" and value
        // "Boston".
        int Separator = args[I].IndexOf('=');
        k2Act7pt.Units.k2Act7pt.AddDataToContact(args[I].Substring(0, Separator), args[I].Substring(Separator + 1));
      }
      k2Act7pt.Units.k2Act7pt.UpdateContact();
      k2Act7pt.Units.k2Act7pt.LogOff();
    }
    return Result;
  }
}
}
