// Build-time tool of the SQLite stand-in (stubs/), not part of the product. System.Data.SQLite.Linq
// 1.0.115.5 calls SQLiteConnection.ParseConnectionString(string, bool, bool), which System.Data.SQLite
// 2.0.4 does not have; 2.0.4 has the overload with one more bool. This rewrites each such call in a
// copy of the DLL to that overload, passing false as the added last argument.
using System;
using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;

namespace SqliteLinqPatch
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            ModuleDefinition module = ModuleDefinition.ReadModule(args[0]);
            int rewritten = 0;
            foreach (MethodDefinition method in module.GetTypes().SelectMany(t => t.Methods).Where(m => m.HasBody))
            {
                ILProcessor il = method.Body.GetILProcessor();
                foreach (Instruction call in method.Body.Instructions.ToList())
                {
                    MethodReference callee = call.Operand as MethodReference;
                    if (call.OpCode != OpCodes.Call || callee == null || callee.Name != "ParseConnectionString" || callee.Parameters.Count != 3)
                    {
                        continue;
                    }
                    MethodReference withStrict = new MethodReference(callee.Name, callee.ReturnType, callee.DeclaringType);
                    foreach (ParameterDefinition parameter in callee.Parameters)
                    {
                        withStrict.Parameters.Add(new ParameterDefinition(parameter.ParameterType));
                    }
                    withStrict.Parameters.Add(new ParameterDefinition(module.TypeSystem.Boolean));
                    il.InsertBefore(call, il.Create(OpCodes.Ldc_I4_0));
                    call.Operand = withStrict;
                    rewritten++;
                }
            }
            if (rewritten == 0)
            {
                Console.Error.WriteLine("No call to ParseConnectionString(string, bool, bool) in " + args[0]);
                return 1;
            }
            module.Write(args[1]);
            return 0;
        }
    }
}
