using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TrailerViewer.Tests {
    //drives the program as a user would, on the test's own thread
    public abstract class UiTest {
        //DataClass keeps lastLoad.dba under ApplicationData, which Mono takes from XDG_CONFIG_HOME; it is set
        //before a test method that names DataClass is compiled, which runs DataClass's initializer
        protected static readonly string Home = Path.Combine(Path.GetTempPath(), "trailerviewer-tests-" + Guid.NewGuid().ToString("N"));
        static readonly string lastLoad;
        protected static readonly string Search = "http://127.0.0.1:8932/";

        static UiTest() {
            Directory.CreateDirectory(Path.Combine(Home, ".config"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, ".config"));
            lastLoad = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\lastLoad.dba";
            //the trailer lookups go through both stand-ins: the browser engine and the video site's search
            Environment.SetEnvironmentVariable("MONO_BROWSER_ENGINE", "webkit");
            global::Search.Program.Serve(Search, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "catalog.txt"));
            Environment.SetEnvironmentVariable("YTPREFIX", Search + "results?search_query=");
        }

        protected static string PathOf(string name) {
            return Path.Combine(Home, name);
        }

        //writes a database file from title, code, link triples
        protected static string Write(string name, params string[] entries) {
            SortedList<string, List<string>> data = new SortedList<string, List<string>>();
            for(int i = 0; i < entries.Length; i += 3)
                data.Add(entries[i], new List<string> { entries[i + 1], entries[i + 2] });
            using(FileStream stream = File.Create(PathOf(name)))
                new BinaryFormatter().Serialize(stream, data);
            return PathOf(name);
        }

        //reads a database file back as title, code, link triples
        protected static string[] Read(string path) {
            using(FileStream stream = File.OpenRead(path))
                return ((SortedList<string, List<string>>)new BinaryFormatter().Deserialize(stream)).SelectMany(e => new[] { e.Key, e.Value[0], e.Value[1] }).ToArray();
        }

        //opens a database the way LoadLast hands one on
        protected static void Load(string path) {
            using(FileStream stream = File.OpenRead(path))
                DataClass.LoadData(stream);
        }

        //lets the program work until done holds
        protected static void WaitFor(Func<bool> done) {
            for(DateTime end = DateTime.Now.AddSeconds(10); !done() && DateTime.Now < end; System.Threading.Thread.Sleep(20))
                Application.DoEvents();
            Assert.True(done());
        }

        //opens the main window as Program does; keepLast leaves the database of the last run to be offered
        protected static formMain Start(bool keepLast = false) {
            if(!keepLast)
                File.Delete(lastLoad);
            //DataClass is static, so what earlier tests loaded is put back as a new process has it
            DataClass.fileLoaded = false;
            DataClass.movieData.Clear();
            DataClass.movieURLs.Clear();
            formMain form = new formMain();
            form.Show();
            return form;
        }

        protected static void Click(Form form, string button) {
            ((Button)form.Controls[button]).PerformClick();
        }

        //answers the next dialogs: the first gets the file name, each is closed with the next button.
        //Returns the captions of the dialogs answered.
        protected static List<string> Answer(string fileName, params string[] buttons) {
            List<string> captions = new List<string>();
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) => {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                Button button = dialog == null ? null : dialog.Controls.OfType<Button>().FirstOrDefault(b => b.Text == buttons[captions.Count]);
                if(button == null)
                    return;
                if(fileName != null && captions.Count == 0)
                    dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                captions.Add(dialog.Text);
                if(captions.Count == buttons.Length)
                    timer.Stop();
                button.PerformClick();
            };
            timer.Start();
            return captions;
        }
    }
}
