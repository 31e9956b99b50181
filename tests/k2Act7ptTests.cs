/*
 * Tests log-on, contact saving and method lookup through the static library, using a temporary
 * file as the database name. Each test gets a new file and deletes it in Dispose.
 */
using Xunit;

// The library's state is static: its tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests {
public class k2Act7ptTests : System.IDisposable {
  private readonly string Database = System.IO.Path.GetTempFileName();

  public void Dispose () {
    System.IO.File.Delete(Database);
  }

  /// <summary>
  /// Invokes the library's cached method object on its framework instance to read the log-on state.
  /// </summary>
  private static bool IsLoggedOn () {
    return (bool)k2Act7pt.Units.k2Act7pt.mIsLogOn.Invoke(k2Act7pt.Units.k2Act7pt.oActFramework, new object[0]);
  }

  [Fact]
  public void LogOnThenLogOff () {
    Assert.Equal(0, k2Act7pt.Units.k2Act7pt.LogOn("jo", "secret", "localhost", Database));
    Assert.True(IsLoggedOn());
    k2Act7pt.Units.k2Act7pt.LogOff();
    Assert.False(IsLoggedOn());
  }

  [Fact]
  public void EmptyUserNameShowsTheMessageAndFails () {
    int Closed = 0;
    // This timer closes open forms every 100 ms, so a message raised by LogOn does not block the
    // test and is counted.
    System.Windows.Forms.Timer Closer = new System.Windows.Forms.Timer();
    Closer.Interval = 100;
    Closer.Tick += delegate {
      // Copies OpenForms first, because closing a form changes that collection.
      foreach (System.Windows.Forms.Form Open in new System.Collections.ArrayList(System.Windows.Forms.Application.OpenForms)) {
        Open.Close();
        Closed++;
      }
    };
    Closer.Start();
    int Result = k2Act7pt.Units.k2Act7pt.LogOn("", "secret", "localhost", Database);
    Closer.Stop();
    Assert.Equal(-1, Result);
    Assert.Equal(1, Closed);
  }

  [Theory]
  [InlineData("John", "Quincy", "Adams", "John Quincy Adams\tFirstName=John\tMiddleName=Quincy\tLastName=Adams\tPhone=555-0100\tCity=Boston")]
  [InlineData("Jane", "", "Doe", "Jane Doe\tFirstName=Jane\tMiddleName=\tLastName=Doe\tPhone=555-0100\tCity=Boston")]
  public void ContactIsSavedWithItsFields (string First, string Middle, string Last, string Saved) {
    Assert.Equal(0, k2Act7pt.Units.k2Act7pt.LogOn("jo", "secret", "localhost", Database));
    k2Act7pt.Units.k2Act7pt.CreateContact(First, Middle, Last);
    k2Act7pt.Units.k2Act7pt.AddDataToContact("Phone", "555-0100");
    k2Act7pt.Units.k2Act7pt.AddDataToContact("City", "Boston");
    k2Act7pt.Units.k2Act7pt.UpdateContact();
    k2Act7pt.Units.k2Act7pt.LogOff();
    // Expects exactly one line: the full name, then FirstName, MiddleName and LastName, then the
    // added fields. An empty middle name still gives "MiddleName=".
    Assert.Equal(new[] { Saved }, System.IO.File.ReadAllLines(Database));
  }

  [Fact]
  public void GetMethodeMatchesTheParameterCount () {
    Assert.Equal(0, k2Act7pt.Units.k2Act7pt.LogOn("jo", "secret", "localhost", Database));
    Assert.Equal("SetNameParts", k2Act7pt.Units.k2Act7pt.getMethode("ContactFieldCollection", "SetNameParts", 4).Name);
    // Matching goes by parameter count as well, so asking for SetNameParts with three parameters
    // gives null.
    Assert.Null(k2Act7pt.Units.k2Act7pt.getMethode("ContactFieldCollection", "SetNameParts", 3));
    k2Act7pt.Units.k2Act7pt.LogOff();
  }
}
}
