// Stand-in for srctool, pdbstr and symstore of Microsoft's debugging tools, which run on Windows only.
// One program acts as the tool its file is named after. It reads portable PDBs, as the compilers here
// write them; a portable PDB has no named streams, so pdbstr keeps a stream in a file beside the PDB.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;

namespace DebuggingTools
{
    public static class Program
    {
        // The package starts the tools as ...\Modules\srctool.exe; Mono maps the backslashes to open
        // the file but not to find its folder, so the program finds its own folder and libraries here.
        private static readonly string s_location = Assembly.GetEntryAssembly().Location.Replace('\\', Path.DirectorySeparatorChar);

        public static int Main(string[] args)
        {
            AppDomain.CurrentDomain.AssemblyResolve += loadFromOwnFolder;
            string tool = Path.GetFileNameWithoutExtension(s_location).ToLowerInvariant();
            try
            {
                if (tool == "pdbstr")
                {
                    return pdbstr(args);
                }
                if (tool == "symstore")
                {
                    return symstore(args);
                }
                return srctool(args);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(string.Format("{0}: {1}", tool, ex.Message));
                return 1;
            }
        }

        private static Assembly loadFromOwnFolder(object sender, ResolveEventArgs args)
        {
            string path = Path.Combine(Path.GetDirectoryName(s_location), new AssemblyName(args.Name).Name + ".dll");
            return File.Exists(path) ? Assembly.LoadFrom(path) : null;
        }

        // srctool "x.pdb" -r: the source files the PDB records, one a line
        private static int srctool(string[] args)
        {
            if (args.Length != 2 || args[1] != "-r")
            {
                throw new ArgumentException("usage: srctool <file.pdb> -r");
            }
            using (MetadataReaderProvider provider = openPdb(args[0]))
            {
                MetadataReader reader = provider.GetMetadataReader();
                foreach (DocumentHandle handle in reader.Documents)
                {
                    Console.WriteLine(reader.GetString(reader.GetDocument(handle).Name));
                }
            }
            return 0;
        }

        // pdbstr -w -p:"x.pdb" -s:NAME -i:"file": stores the file's text as stream NAME of the PDB
        private static int pdbstr(string[] args)
        {
            Dictionary<string, string> options = new Dictionary<string, string>();
            foreach (string arg in args)
            {
                int colon = arg.IndexOf(':');
                options[colon == -1 ? arg : arg.Substring(0, colon)] = colon == -1 ? "" : arg.Substring(colon + 1);
            }
            if (!options.ContainsKey("-w") || !options.ContainsKey("-p") || !options.ContainsKey("-s") || !options.ContainsKey("-i"))
            {
                throw new ArgumentException("usage: pdbstr -w -p:<file.pdb> -s:<stream> -i:<file>");
            }
            // Only a PDB gets a stream; openPdb refuses anything else.
            openPdb(options["-p"]).Dispose();
            File.Copy(options["-i"], string.Format("{0}.{1}", options["-p"], options["-s"]), true);
            return 0;
        }

        // symstore add /f "folder\*.*" /s "store" /t "product" /v "version" /c "comment": stores each
        // file as store\NAME\KEY\NAME and records the transaction in store\000Admin\history.txt
        private static int symstore(string[] args)
        {
            Dictionary<string, string> options = new Dictionary<string, string>();
            for (int i = 1; i + 1 < args.Length; i += 2)
            {
                options[args[i].ToLowerInvariant()] = args[i + 1];
            }
            if (args.Length == 0 || args[0] != "add" || !options.ContainsKey("/f") || !options.ContainsKey("/s") || !options.ContainsKey("/t"))
            {
                throw new ArgumentException("usage: symstore add /f <files> /s <store> /t <product> [/v <version>] [/c <comment>]");
            }

            // The file pattern is written the Windows way, e.g. C:\temp\*.*
            string files = options["/f"].Replace('\\', Path.DirectorySeparatorChar);
            string[] paths = Directory.GetFiles(Path.GetDirectoryName(files), Path.GetFileName(files));
            string store = options["/s"];
            foreach (string path in paths)
            {
                string name = Path.GetFileName(path);
                string folder = Path.Combine(store, name, indexKey(path));
                Directory.CreateDirectory(folder);
                File.Copy(path, Path.Combine(folder, name), true);
                Console.WriteLine(string.Format("SYMSTORE: stored {0}", name));
            }

            string admin = Path.Combine(store, "000Admin");
            Directory.CreateDirectory(admin);
            string history = Path.Combine(admin, "history.txt");
            int transaction = File.Exists(history) ? File.ReadAllLines(history).Length + 1 : 1;
            DateTime now = DateTime.Now;
            File.AppendAllText(history, string.Format("{0:D10},add,file,{1:MM/dd/yyyy},{1:HH:mm:ss},\"{2}\",\"{3}\",\"{4}\",\n",
                transaction, now, options["/t"], optional(options, "/v"), optional(options, "/c")));
            return 0;
        }

        private static string optional(Dictionary<string, string> options, string name)
        {
            return options.ContainsKey(name) ? options[name] : "";
        }

        // A debugger finds a file in the store by this key: a PDB's id, or an image's link time stamp
        // and size
        private static string indexKey(string path)
        {
            if (Path.GetExtension(path).Equals(".pdb", StringComparison.OrdinalIgnoreCase))
            {
                using (MetadataReaderProvider provider = openPdb(path))
                {
                    byte[] id = new byte[16];
                    provider.GetMetadataReader().DebugMetadataHeader.Id.CopyTo(0, id, 0, 16);
                    // A portable PDB has no age; the store marks that with FFFFFFFF.
                    return new Guid(id).ToString("N").ToUpperInvariant() + "FFFFFFFF";
                }
            }
            using (PEReader pe = new PEReader(File.OpenRead(path)))
            {
                return string.Format("{0:X8}{1:x}", pe.PEHeaders.CoffHeader.TimeDateStamp, pe.PEHeaders.PEHeader.SizeOfImage);
            }
        }

        private static MetadataReaderProvider openPdb(string path)
        {
            MetadataReaderProvider provider = MetadataReaderProvider.FromPortablePdbStream(File.OpenRead(path));
            try
            {
                provider.GetMetadataReader();
            }
            catch (BadImageFormatException)
            {
                provider.Dispose();
                throw new BadImageFormatException(string.Format("\"{0}\" is not a PDB file", path));
            }
            return provider;
        }
    }
}
