// Build tool for programs that run under Mono: copies Mono's System.Transactions.dll with
// Transaction.Dispose() emptied. Mono's Dispose rolls the transaction back while it is still
// active, and SqlClient disposes its clone of the transaction while committing it, so every
// TransactionScope whose connection was closed before the scope ended failed after commit (and
// after rollback). .NET's Transaction.Dispose only releases the object; TransactionScope
// commits or rolls back explicitly in both. Usage: MonoTransactions <source dll> <target dll>
using System;
using System.IO;
using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;

namespace MonoTransactions
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 2) { Console.Error.WriteLine("usage: MonoTransactions <source dll> <target dll>"); return 2; }
            if (File.Exists(args[1]) && File.GetLastWriteTimeUtc(args[1]) > File.GetLastWriteTimeUtc(args[0])) return 0;
            using (var asm = AssemblyDefinition.ReadAssembly(args[0]))
            {
                var dispose = asm.MainModule.GetType("System.Transactions.Transaction").Methods.First(m => m.Name == "Dispose" && !m.HasParameters);
                dispose.Body.Instructions.Clear();
                dispose.Body.ExceptionHandlers.Clear();
                dispose.Body.Variables.Clear();
                dispose.Body.GetILProcessor().Append(Instruction.Create(OpCodes.Ret));
                asm.Write(args[1]);
            }
            return 0;
        }
    }
}
