// The start: does what the phone's platform head does, with the console as the screen.
using Xamarin.Forms;

Forms.Init();
var app = new ZenroZo.App(null);
ConsoleHost.Run();
