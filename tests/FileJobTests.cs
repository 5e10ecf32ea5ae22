/*
 * Exercises the main window's file jobs end to end. Each test writes database files of title, code
 * and link triples, queues answers to the dialogs a job will show, clicks the button and reads the
 * file back. Answer is set up before the click, because a job's modal dialog holds Click until the
 * timer answers it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

namespace TrailerViewer.Tests {
    public class FileJobTests : UiTest {
        /// <summary>
        /// Writes List&lt;string&gt; under a type name that claims an assembly called Elsewhere, so
        /// the saved file names code that is not loaded; it is used only for writing.
        /// </summary>
        class Elsewhere : SerializationBinder {
            public override Type BindToType(string assemblyName, string typeName) {
                return null;
            }

            public override void BindToName(Type type, out string assemblyName, out string typeName) {
                assemblyName = null;
                typeName = type == typeof(List<string>) ? "System.Collections.Generic.List`1[[System.String, Elsewhere]]" : null;
            }
        }

        [Fact]
        public void NewDatabaseCreatesAnEmptyFileAndEnablesTheJobs() {
            using(formMain form = Start()) {
                // No database is loaded after Start, so the jobs stay disabled.
                Assert.False(form.Controls["buttonImport"].Enabled);
                List<string> answered = Answer(PathOf("new.dba"), "Save");
                Click(form, "buttonNew");
                Assert.Equal(new[] { "Create a data file" }, answered);
                Assert.Empty(Read(PathOf("new.dba")));
                Assert.True(form.Controls["buttonImport"].Enabled);
            }
        }

        [Fact]
        public void OpenDatabaseLoadsItsTitlesAndRefusesOtherTypes() {
            using(formMain form = Start()) {
                string path = Write("open.dba", "Big Fish", "111", "http://x/v/1", "Up", "222", "");
                Answer(path, "Open");
                Click(form, "buttonOpen");
                Assert.Equal(new[] { "111", "222" }, DataClass.movieData.Values);
                Assert.Equal(new[] { "http://x/v/1", "" }, DataClass.movieURLs.Values);
                Assert.True(form.Controls["buttonClear"].Enabled);

                using(FileStream stream = File.Create(PathOf("other.dba")))
                    new BinaryFormatter().Serialize(stream, new Hashtable { { "Jaws", "333" } });
                // A file that holds a Hashtable instead of the sorted list is refused with an
                // error dialog.
                List<string> answered = Answer(PathOf("other.dba"), "Open", "OK");
                Click(form, "buttonOpen");
                Assert.Equal(new[] { "Open a data file", "Error" }, answered);

                //strings named as from an assembly that isn't here: refused before it is looked for
                bool lookedFor = false;
                // The handler notes any attempt to load the Elsewhere assembly, so the assertion
                // below shows the file was refused without that lookup.
                AppDomain.CurrentDomain.AssemblyResolve += (s, e) => { lookedFor |= e.Name.StartsWith("Elsewhere"); return null; };
                using(FileStream stream = File.Create(PathOf("elsewhere.dba")))
                    new BinaryFormatter { Binder = new Elsewhere() }.Serialize(stream, new SortedList<string, List<string>> { { "Jaws", new List<string> { "333", "" } } });
                answered = Answer(PathOf("elsewhere.dba"), "Open", "OK");
                Click(form, "buttonOpen");
                Assert.Equal(new[] { "Open a data file", "Error" }, answered);
                Assert.False(lookedFor);
                // A refused open leaves the database loaded earlier in place.
                Assert.Equal(new[] { "Big Fish", "Up" }, DataClass.movieData.Keys);
            }
        }

        [Fact]
        public void ImportCsvReplacesTheTitlesWithEmptyLinksAndSaves() {
            using(formMain form = Start()) {
                Load(Write("import.dba", "Jaws", "999", "http://x/v/9"));
                // Big Fish appears twice and Alien has no code. The expected file keeps the first
                // code, 111, and gives Alien its own title as code, while Jaws from the old file
                // is gone.
                File.WriteAllLines(PathOf("films.csv"), new[] { "\"Big Fish\",\"111\"", "\"Up\",\"222\"", "\"Big Fish\",\"333\"", "\"Alien\"" });
                Answer(PathOf("films.csv"), "Open");
                Click(form, "buttonImport");
                Assert.Equal(new[] { "Alien", "Alien", "", "Big Fish", "111", "", "Up", "222", "" }, Read(PathOf("import.dba")));
            }
        }

        [Fact]
        public void UpdateMergesOnlyEntriesWithANewTitleAndCode() {
            using(formMain form = Start()) {
                Load(Write("current.dba", "Big Fish", "111", ""));
                // Up is new. Big Fish 999 repeats a title and Jaws 111 repeats a code, so both are
                // skipped and only Up arrives, with its link.
                string other = Write("update.dba", "Up", "222", "http://x/v/2", "Big Fish", "999", "http://x/v/9", "Jaws", "111", "http://x/v/1");
                List<string> answered = Answer(other, "Open", "OK");
                Click(form, "buttonUpdate");
                Assert.Equal(new[] { "Update from database file", "Success" }, answered);
                Assert.Equal(new[] { "Big Fish", "111", "", "Up", "222", "http://x/v/2" }, Read(PathOf("current.dba")));
            }
        }

        [Fact]
        public void ClearDatabaseEmptiesTheFileOnceConfirmed() {
            using(formMain form = Start()) {
                Load(Write("clear.dba", "Big Fish", "111", "", "Up", "222", ""));
                // The confirmation asks for no file name, hence null.
                Answer(null, "Yes");
                Click(form, "buttonClear");
                Assert.Empty(DataClass.movieData);
                Assert.Empty(Read(PathOf("clear.dba")));
            }
        }

        [Fact]
        public void StartOffersTheLastDatabaseAgain() {
            using(formMain form = Start()) {
                Answer(PathOf("last.dba"), "Save");
                Click(form, "buttonNew");
            }
            // Rewritten after the first window is disposed, so the second start reads this content
            // from the path the first run saved to.
            Write("last.dba", "Up", "222", "");
            // Set up before Start, because showing the form raises Load, which puts up the
            // question at once.
            List<string> answered = Answer(null, "Yes");
            using(formMain form = Start(keepLast: true)) {
                Assert.Equal(new[] { "Load last file?" }, answered);
                Assert.Equal("222", DataClass.movieData["Up"]);
                Assert.True(form.Controls["buttonViewer"].Enabled);
            }
        }
    }
}
