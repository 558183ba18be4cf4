/*
 * Tests CommandArgs, a name-value set that accepts only the names given to its constructor, and
 * FileCommands, which maps a file path to one such set. Each test builds its own objects from the
 * same five allowed names.
 */
using System;
using System.Collections.Generic;
using SourceIndexing.Interface;
using TalraDex.VSSourceIndexing.Indexer;
using Xunit;

namespace Tests
{
    public class CommandArgsTests
    {
        private static List<string> allowedArgs()
        {
            return new List<string>(new string[] { "FilePath", "Revision", "CopyLocal", "CachePath", "Repository" });
        }

        [Fact]
        public void StartsUnresolvedAndNotCopiedLocally()
        {
            CommandArgs args = new CommandArgs(allowedArgs());

            Assert.Equal("_", args["CachePath"]);
            Assert.Equal("FALSE", args["CopyLocal"]);
            Assert.Equal("", args["Repository"]);
        }

        [Fact]
        public void RefusesKeyOutsideAllowedList()
        {
            CommandArgs args = new CommandArgs(allowedArgs());

            // Reading is checked as well as writing, so an unknown key fails either way.
            Assert.Throws<ArgumentException>(delegate { args["Branch"] = "main"; });
            Assert.Throws<ArgumentException>(delegate { string value = args["Branch"]; });
        }

        [Fact]
        public void FileCommandsFindPathWhateverItsCase()
        {
            FileCommands commands = new FileCommands();
            ICommandArgs added = new CommandArgs(allowedArgs());
            commands.Add(@"C:\Src\App\Program.cs", added);

            ICommandArgs found;
            // The three spellings of the path differ only in case, yet all match the one entry,
            // which comes back as the very object added.
            Assert.True(commands.ContainsFile(@"c:\src\app\program.cs"));
            Assert.True(commands.TryGetCommandArgs(@"C:\SRC\APP\PROGRAM.CS", out found));
            Assert.Same(added, found);
        }
    }
}
