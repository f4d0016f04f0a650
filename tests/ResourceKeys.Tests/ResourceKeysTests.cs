/*
 * Scans the repository's source text with regular expressions rather than loading any assembly.
 * FindRepository walks up from the test folder to Program.sln and maps each non-test project's
 * AssemblyName to its folder, and every '/assembly;component/path' reference is resolved through
 * that map. ApplicationKeys gathers x:Key names from the start dictionaries and each Calranex
 * part's Strings_en.xaml, following merged Source references recursively. The tests compare those
 * keys with the keys XAML and C# look up, with the emoticon image keys, and with the placeholders
 * of formatted strings, reporting all misses in one assertion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using NUnit.Framework;

namespace ResourceKeys.Tests
{
    /// <summary>
    /// Checks, over the repository's source text, that the dictionaries the client loads at start
    /// exist and that every resource key the WPF parts look up is defined where the lookup reaches.
    /// </summary>
    [TestFixture]
    public class ResourceKeysTests
    {
        // Where 002's loaders look (CcClientLocalisedResourceLoader: skinsPrefix, skinsFilePrefix,
        // stringsPrefix, filePostfix); "en" is the fallback culture every lookup ends on.
        private const string SkinPath = "Resources/Skins/{0}/Skin_en.xaml";
        private const string StringsPath = "Resources/Strings/Strings_en.xaml";
        private const string SkinAssembly = "Calranex.Uc.Clients.Common.WpfResourceLibrary";
        private const string StartAssembly = "TALRERIO";

        /// <summary>
        /// Matches a lookup method's name and opening parenthesis; the match ends where the first
        /// argument starts, which FirstArgument then reads.
        /// </summary>
        private static readonly Regex LookupCall = new Regex(@"\b(?:FindResource|TryFindResource|GetString|GetStringWithReplace|GetResource|GetStyle|GetInt32)\s*\(\s*");
        // CommandsBase.BindKeyGestureToCommandFromResource(command, key) looks the gesture text up in the application.
        private static readonly Regex GestureLookupCall = new Regex(@"\bBindKeyGestureToCommandFromResource\s*\(\s*\w+\s*,\s*");
        /// <summary>
        /// Captures a 'const string Name = "value"' declaration by the constant's simple name only.
        /// When two classes of one part share a name, the last one read wins.
        /// </summary>
        private static readonly Regex StringConstant = new Regex("\\bconst\\s+string\\s+(\\w+)\\s*=\\s*@?\"([^\"]+)\"\\s*;");
        /// <summary>
        /// Captures the key of {StaticResource Key}, {DynamicResource Key} or the ResourceKey=
        /// form, stopping at a brace, space or comma.
        /// </summary>
        private static readonly Regex XamlLookup = new Regex(@"\{(?:StaticResource|DynamicResource)\s+(?:ResourceKey=)?([^}\s,{]+)");
        private static readonly Regex XamlKey = new Regex("x:Key=\"([^\"]+)\"");

        private string root;
        /// <summary>
        /// Maps each AssemblyName to its project folder; a name seen in two projects keeps the last
        /// one found.
        /// </summary>
        private Dictionary<string, string> assemblyFolders;

        [OneTimeSetUp]
        public void FindRepository()
        {
            DirectoryInfo dir = new DirectoryInfo(TestContext.CurrentContext.TestDirectory);
            // Stops at the first ancestor holding Program.sln; passing the drive root leaves dir
            // null and fails the assertion below.
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "Program.sln")))
            {
                dir = dir.Parent;
            }
            Assert.IsNotNull(dir, "no Program.sln above " + TestContext.CurrentContext.TestDirectory);
            root = dir.FullName;
            assemblyFolders = new Dictionary<string, string>();
            // Projects under any 'tests' folder are left out, so test assemblies are never
            // searched for lookups or keys.
            foreach (string csproj in Directory.GetFiles(root, "*.csproj", SearchOption.AllDirectories).Where(p => !p.Contains(Path.DirectorySeparatorChar + "tests" + Path.DirectorySeparatorChar)))
            {
                Match name = Regex.Match(File.ReadAllText(csproj), "<AssemblyName>([^<]+)</AssemblyName>");
                if (name.Success)
                {
                    assemblyFolders[name.Groups[1].Value] = Path.GetDirectoryName(csproj);
                }
            }
        }

        [Test]
        public void DictionariesLoadedAtStartExist()
        {
            // Each missing dictionary is reported in pack form, 'Assembly;component/path'.
            List<string> missing = StartDictionaries().Where(d => Resolve(d.Item1, d.Item2) == null).Select(d => d.Item1 + ";component/" + d.Item2).ToList();
            Assert.IsEmpty(missing, string.Join(Environment.NewLine, missing));
        }

        [Test]
        public void EveryLookedUpKeyIsDefined()
        {
            HashSet<string> application = ApplicationKeys();

            List<string> missing = new List<string>();
            // Only projects whose first csproj sets UseWPF to true are scanned. Constants are
            // collected per part, so a constant from another part is not resolved.
            foreach (string folder in assemblyFolders.Values.Distinct().Where(f => File.ReadAllText(Directory.GetFiles(f, "*.csproj")[0]).Contains("<UseWPF>true</UseWPF>")))
            {
                // String constants of the part, for keys passed as Class.Constant.
                Dictionary<string, string> constants = new Dictionary<string, string>();
                foreach (Match c in SourceFiles(folder, "*.cs").SelectMany(f => StringConstant.Matches(File.ReadAllText(f)).Cast<Match>()))
                {
                    constants[c.Groups[1].Value] = c.Groups[2].Value;
                }
                foreach (string file in SourceFiles(folder, "*.xaml"))
                {
                    // Keys defined in a XAML file count for that file's own lookups, in addition
                    // to the application keys.
                    HashSet<string> local = new HashSet<string>(XamlKey.Matches(File.ReadAllText(file)).Cast<Match>().Select(m => m.Groups[1].Value));
                    foreach (Match m in XamlLookup.Matches(File.ReadAllText(file)))
                    {
                        Check(m.Groups[1].Value, file, application, local, missing);
                    }
                }
                foreach (string file in SourceFiles(folder, "*.cs"))
                {
                    // The element's own XAML (Foo.xaml for Foo.xaml.cs and Foo.2.xaml.cs) is reached too.
                    string xaml = Regex.Replace(file, @"(\.\d+)?\.xaml\.cs$", ".xaml");
                    HashSet<string> local = new HashSet<string>();
                    if (xaml != file && File.Exists(xaml))
                    {
                        local.UnionWith(XamlKey.Matches(File.ReadAllText(xaml)).Cast<Match>().Select(m => m.Groups[1].Value));
                    }
                    foreach (string key in CodeLookups(File.ReadAllText(file), constants))
                    {
                        Check(key, file, application, local, missing);
                    }
                }
            }
            // A key looked up more than once in one file is reported once.
            missing = missing.Distinct().ToList();
            Assert.IsEmpty(missing, missing.Count + " keys not defined:" + Environment.NewLine + string.Join(Environment.NewLine, missing));
        }

        /// <summary>
        /// EmoticonMatch.Image looks each emoticon's image up in the application's resources by the
        /// key EmoticonHelper gives it (prefix + name), a key no lookup call names.
        /// </summary>
        [Test]
        public void EveryEmoticonImageIsDefined()
        {
            string helper = File.ReadAllText(Path.Combine(assemblyFolders[StartAssembly], "src", "Util", "Emoticons", "EmoticonHelper.cs"));
            // The prefix and each name are read from the helper's source, so 'new
            // Emoticon(IMAGE_KEY_PREFIX + "x"' yields the prefix followed by x.
            string prefix = Regex.Match(helper, "IMAGE_KEY_PREFIX\\s*=\\s*\"([^\"]+)\"").Groups[1].Value;
            List<string> keys = Regex.Matches(helper, "new Emoticon\\(\\s*IMAGE_KEY_PREFIX\\s*\\+\\s*\"([^\"]+)\"").Cast<Match>().Select(m => prefix + m.Groups[1].Value).ToList();
            Assert.IsNotEmpty(keys, "no emoticons found in EmoticonHelper.cs");

            HashSet<string> application = ApplicationKeys();
            List<string> missing = keys.Where(k => !application.Contains(k)).ToList();
            Assert.IsEmpty(missing, string.Join(Environment.NewLine, missing));
        }

        /// <summary>
        /// A string the code looks up into a variable and then fills with string.Format or
        /// AppendFormat (the web-conference invite text, for one) has an English text with a
        /// placeholder for each value passed, else the values never reach the user.
        /// </summary>
        [Test]
        public void EveryFormattedStringHasItsPlaceholders()
        {
            string folder = assemblyFolders[StartAssembly];
            // Each English text is taken up to the first '<', so an element with child markup
            // keeps only its leading text.
            Dictionary<string, string> english = Regex.Matches(File.ReadAllText(Resolve(StartAssembly, StringsPath)), "x:Key=\"([^\"]+)\">([^<]*)<")
                .Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
            List<string> faults = new List<string>();
            int checkedCount = 0;
            foreach (string file in SourceFiles(folder, "*.cs"))
            {
                string text = File.ReadAllText(file);
                Dictionary<string, string> lookedUp = new Dictionary<string, string>();
                // Records variables assigned straight from GetString("key"); a later assignment to
                // the same variable overwrites the earlier key.
                foreach (Match m in Regex.Matches(text, "\\b(\\w+)\\s*=\\s*[\\w.]*GetString\\(\\s*@?\"([^\"]+)\"\\s*\\)"))
                {
                    lookedUp[m.Groups[1].Value] = m.Groups[2].Value;
                }
                // Finds Format or AppendFormat calls whose first argument, after an optional
                // CultureInfo, is a bare identifier. Calls on variables not set from a key with an
                // English text are skipped.
                foreach (Match call in Regex.Matches(text, "\\b(?:Format|AppendFormat)\\(\\s*(?:CultureInfo\\.\\w+\\s*,\\s*)?(\\w+)\\s*,"))
                {
                    string key;
                    if (!lookedUp.TryGetValue(call.Groups[1].Value, out key) || !english.ContainsKey(key))
                    {
                        continue;
                    }
                    int values = 0;
                    // Counts the arguments after the format. Each pass skips one argument and the
                    // character after it, continuing while that character is a comma. For
                    // Format(s, a, b) the loop runs twice, so {0} and {1} are required.
                    for (int at = call.Index + call.Length; text[at - 1] == ','; values++)
                    {
                        at += FirstArgument(text, at).Length + 1;
                    }
                    // A call is counted only when its key has an English text, so the Greater
                    // check proves at least one call was really examined.
                    checkedCount++;
                    for (int i = 0; i < values; i++)
                    {
                        if (!english[key].Contains("{" + i + "}"))
                        {
                            faults.Add(key + " has no {" + i + "}  (" + file.Substring(root.Length + 1) + ")");
                        }
                    }
                }
            }
            Assert.Greater(checkedCount, 0, "no formatted string found");
            Assert.IsEmpty(faults, string.Join(Environment.NewLine, faults));
        }

        /// <summary>Keys of the dictionaries merged at start and of every part's string dictionary.</summary>
        private HashSet<string> ApplicationKeys()
        {
            HashSet<string> application = new HashSet<string>();
            // Every Calranex.* assembly's Strings_en.xaml counts as reached; Resolve gives null
            // for a missing one, and CollectKeys skips it.
            IEnumerable<Tuple<string, string>> reached = StartDictionaries().Concat(assemblyFolders.Keys
                .Where(a => a.StartsWith("Calranex.", StringComparison.Ordinal)).Select(a => Tuple.Create(a, StringsPath)));
            foreach (Tuple<string, string> dictionary in reached)
            {
                // A fresh seen set for each dictionary means a file shared by two dictionaries is
                // read again, while cycles within one are cut.
                CollectKeys(Resolve(dictionary.Item1, dictionary.Item2), application, new HashSet<string>());
            }
            return application;
        }

        private void Check(string key, string file, HashSet<string> application, HashSet<string> local, List<string> missing)
        {
            if (!application.Contains(key) && !local.Contains(key))
            {
                // Entries read 'key  (relative/path)'; root's length plus one drops the separator.
                missing.Add(key + "  (" + file.Substring(root.Length + 1) + ")");
            }
        }

        /// <summary>
        /// The dictionaries ClientApplication.LoadResources merges: its pack URIs, the common skin and
        /// the start assembly's strings.
        /// </summary>
        private IEnumerable<Tuple<string, string>> StartDictionaries()
        {
            string start = File.ReadAllText(Path.Combine(assemblyFolders[StartAssembly], "src", "Main", "clientapplication.cs"));
            // Captures the assembly and path of each CreateResourceDictionary("/Assembly",
            // "component/Path") call; arguments built any other way are not seen.
            foreach (Match m in Regex.Matches(start, "CreateResourceDictionary\\(\\s*@?\"/([^\"]+)\"\\s*,\\s*@?\"component/([^\"]+)\""))
            {
                yield return Tuple.Create(m.Groups[1].Value, m.Groups[2].Value);
            }
            foreach (Match m in Regex.Matches(start, "LoadCommonSkin\\(\\s*\"([^\"]+)\""))
            {
                // The captured skin name fills SkinPath inside the resource library assembly.
                yield return Tuple.Create(SkinAssembly, string.Format(SkinPath, m.Groups[1].Value));
            }
            yield return Tuple.Create(StartAssembly, StringsPath);
        }

        /// <summary>The file behind "/assembly;component/path": in the part folder, or under its src folder.</summary>
        private string Resolve(string assembly, string path)
        {
            string folder;
            if (!assemblyFolders.TryGetValue(assembly, out folder))
            {
                return null;
            }
            // The part folder is tried before its src folder; the result is null when neither file
            // exists.
            return new[] { Path.Combine(folder, path), Path.Combine(folder, "src", path) }.FirstOrDefault(File.Exists);
        }

        private void CollectKeys(string file, HashSet<string> keys, HashSet<string> seen)
        {
            // Null means an unresolved reference. A file already visited returns at once, so
            // dictionaries that merge each other do not recurse forever.
            if (file == null || !seen.Add(file))
            {
                return;
            }
            string text = File.ReadAllText(file);
            keys.UnionWith(XamlKey.Matches(text).Cast<Match>().Select(m => m.Groups[1].Value));
            // Follows Source references in either the full pack URI form or the
            // '/Assembly;component/path' form; a relative Source without an assembly is not
            // followed.
            foreach (Match m in Regex.Matches(text, "Source=\"(?:pack://application:,,,)?/([^;\"]+);component/([^\"]+)\""))
            {
                CollectKeys(Resolve(m.Groups[1].Value, m.Groups[2].Value), keys, seen);
            }
        }

        /// <summary>
        /// Keys passed to a lookup as a literal, as a variable the file sets to literals (directly or
        /// through "cond ? a : b"), as a Class.Constant of the part, or as a sum of literals and
        /// variables the file sets once; keys built from runtime values are not collected.
        /// </summary>
        private static IEnumerable<string> CodeLookups(string source, Dictionary<string, string> constants)
        {
            // Whole-line // comments are blanked so that commented-out lookups are not checked;
            // trailing and block comments stay.
            string text = Regex.Replace(source, @"(?m)^\s*//.*$", "");
            foreach (Match call in LookupCall.Matches(text).Cast<Match>().Concat(GestureLookupCall.Matches(text).Cast<Match>()))
            {
                string argument = FirstArgument(text, call.Index + call.Length).Trim();
                // Starts from one empty key and extends every candidate with every value of each
                // '+' part. For example, "a" + x with x set to "b" gives "ab".
                List<string> keys = new List<string> { "" };
                foreach (string part in argument.Split('+').Select(p => p.Trim()))
                {
                    Match literal = Regex.Match(part, "^@?\"([^\"]*)\"$");
                    Match constant = Regex.Match(part, @"^\w+\.(\w+)$");
                    List<string> values = literal.Success ? new List<string> { literal.Groups[1].Value }
                        : constant.Success && constants.ContainsKey(constant.Groups[1].Value) ? new List<string> { constants[constant.Groups[1].Value] }
                        : AssignedLiterals(text, Regex.Replace(part, @"^this\.", ""));
                    // A part with no known value drops the whole call, as does a part with several
                    // values when the argument is a sum. A bare variable with several values
                    // yields each of them.
                    if (values.Count == 0 || (values.Count > 1 && argument.Contains("+")))
                    {
                        keys.Clear();
                        break;
                    }
                    keys = keys.SelectMany(k => values.Select(v => k + v)).ToList();
                }
                foreach (string key in keys.Where(k => k.Length > 0))
                {
                    yield return key;
                }
            }
        }

        private static List<string> AssignedLiterals(string text, string name)
        {
            List<string> values = new List<string>();
            // Only a plain identifier is searched for, so a member access or call in the argument
            // yields nothing.
            if (!Regex.IsMatch(name, @"^\w+$"))
            {
                return values;
            }
            // The '[^;=]' after '=' keeps '==' comparisons out. A right side counts only as a
            // single literal or as 'cond ? "a" : "b"'; anything else is ignored.
            foreach (Match assignment in Regex.Matches(text, @"\b" + name + @"\s*=\s*([^;=][^;]*);"))
            {
                Match single = Regex.Match(assignment.Groups[1].Value.Trim(), "^@?\"([^\"]*)\"$");
                Match either = Regex.Match(assignment.Groups[1].Value.Trim(), "^[^\"?]*\\?\\s*@?\"([^\"]*)\"\\s*:\\s*@?\"([^\"]*)\"$");
                if (single.Success) values.Add(single.Groups[1].Value);
                else if (either.Success) values.AddRange(new[] { either.Groups[1].Value, either.Groups[2].Value });
            }
            // Empty literals are dropped.
            return values.Where(v => v.Length > 0).ToList();
        }

        private static string FirstArgument(string text, int start)
        {
            // Scans to the comma or closing bracket that ends the argument at depth zero, skipping
            // string contents, including escapes and verbatim doubled quotes. For example, from
            // just after the '(' of 'Get("a,b", x)' it returns '"a,b"'.
            int depth = 0;
            bool inString = false, verbatim = false;
            for (int i = start; i < text.Length; i++)
            {
                char c = text[i];
                if (inString)
                {
                    if (c == '\\' && !verbatim) i++;
                    else if (c == '"' && verbatim && i + 1 < text.Length && text[i + 1] == '"') i++;
                    else if (c == '"') inString = false;
                }
                else if (c == '"')
                {
                    inString = true;
                    verbatim = i > 0 && text[i - 1] == '@';
                }
                else if (c == '(' || c == '[') depth++;
                else if ((c == ')' || c == ']') && depth-- == 0) return text.Substring(start, i - start);
                else if (c == ',' && depth == 0) return text.Substring(start, i - start);
            }
            // Running off the end without a terminator gives an empty string.
            return "";
        }

        private static IEnumerable<string> SourceFiles(string folder, string pattern)
        {
            // Generated files under obj and bin folders are skipped.
            string sep = Path.DirectorySeparatorChar.ToString();
            return Directory.GetFiles(folder, pattern, SearchOption.AllDirectories)
                .Where(f => !f.Contains(sep + "obj" + sep) && !f.Contains(sep + "bin" + sep));
        }
    }
}
