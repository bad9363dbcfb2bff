/*
 * Checks that SelfPrinter is a quine: its printed output is C# that compiles to a program printing
 * exactly the same text.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Reflection;
using Microsoft.CSharp;
using Xunit;

namespace Tests
{
    public class SelfPrinterTests
    {
        /// <summary>
        /// Console output is captured in a StringWriter, and the old writer is restored in finally,
        /// even when main throws.
        /// </summary>
        static string Output(Action main)
        {
            var old = Console.Out;
            var w = new StringWriter();
            Console.SetOut(w);
            try { main(); } finally { Console.SetOut(old); }
            return w.ToString();
        }

        [Fact]
        public void PrintedProgramPrintsItself()
        {
            // Main is private and static, so it is found with the NonPublic and Static flags and
            // invoked with no arguments.
            var text = Output(() => typeof(SelfPrinter).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null));
            // The printed text is compiled into an executable in the temp folder; any compiler
            // error fails the test.
            var options = new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(Path.GetTempPath(), "SelfPrinted.exe") };
            var result = new CSharpCodeProvider().CompileAssemblyFromSource(options, text);
            Assert.Empty(result.Errors);
            var printed = Output(() => result.CompiledAssembly.EntryPoint.Invoke(null, null));
            // The compiled program's output must match the text it was compiled from, character
            // for character.
            Assert.Equal(text, printed);
        }
    }
}
