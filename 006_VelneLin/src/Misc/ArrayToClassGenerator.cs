/*
 * Generates and compiles a class at runtime, in memory, whose public properties read and write
 * positions of a wrapped IList, and then creates instances of it. The constructor builds the
 * CodeDOM graph, compiles it, and caches the constructor that takes an IList; MakeObject calls
 * that cached constructor. Property i maps to element i, with names and types paired by index. For
 * example, types {int, string} with names {"Id","Name"} give Id returning (System.Int32)array[0]
 * and Name returning (System.String)array[1].
 */
using System;
using System.Collections;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Reflection;
using Microsoft.CSharp;

namespace VelneLin.Misc
{
    public class ArrayToClassGenerator
    {
        const string Namespace = "DynamicAssembly";
        const string ClassName = "ArrayClass";
        /// <summary>
        /// Type.Delimiter is '.', so the generated type is found as "DynamicAssembly.ArrayClass".
        /// </summary>
        private string ClassFullName = Namespace + Type.Delimiter + ClassName;
        private Type[] types;
        private string[] names;
        private Type generatedClass;
        private ConstructorInfo constructorInfo;
        /// <summary>
        /// Every instance compiles and loads a new in-memory assembly. types must have at least as
        /// many entries as names, because it is indexed once per name.
        /// </summary>
        public ArrayToClassGenerator(Type[] types, string[] names)
        {
            this.types = types;
            this.names = names;
            CodeCompileUnit src = GenerateClassText();
            generatedClass = CompileClass(src);
            constructorInfo = generatedClass.GetConstructor(new Type[] { typeof(IList) });
        }
        CodeCompileUnit GenerateClassText()
        {
            // create namespace
            CodeNamespace nsp = new CodeNamespace(Namespace);
            // Declare the class
            CodeTypeDeclaration cl = new CodeTypeDeclaration(ClassName);
            nsp.Types.Add(cl);
            // private field
            CodeMemberField field = new CodeMemberField(typeof(IList), "array");
            cl.Members.Add(field);
            // properties
            for (int i = 0; i < names.Length; i++)
            {
                CodeMemberProperty r = new CodeMemberProperty();
                r.Name = names[i];
                r.Type = new CodeTypeReference(types[i]);
                r.Attributes = MemberAttributes.Public;
                CodeSnippetStatement get = new CodeSnippetStatement(
                    String.Format("return ({1})array[{0}];", i, types[i].FullName));
                r.GetStatements.Add(get);
                CodeSnippetStatement set = new CodeSnippetStatement(
                    String.Format("array[{0}] = value;", i));
                r.SetStatements.Add(set);
                cl.Members.Add(r);
            }

            // constructor

            CodeConstructor cc = new CodeConstructor();
            cc.Attributes = MemberAttributes.Public;
            cc.Parameters.Add(new
                CodeParameterDeclarationExpression(typeof(IList), "arr"));
            CodeStatement cs = new CodeSnippetStatement(
                "array = arr;");
            cc.Statements.Add(cs);
            cl.Members.Add(cc);
            
            CodeCompileUnit cu = new CodeCompileUnit();
            cu.Namespaces.Add(nsp);
            return cu;
        }

        Type CompileClass(CodeCompileUnit src)
        {
            // Compile the code and glue it in

            CompilerParameters cp = new CompilerParameters();
            cp.GenerateInMemory = true;
            CSharpCodeProvider csc = new CSharpCodeProvider();

            CompilerResults res = csc.CompileAssemblyFromDom(cp, new
                CodeCompileUnit[] { src });

            if (res.Errors.HasErrors)
            {
                // Collects the text of every compiler error, one per line, into the exception
                // message.
                string msg = src + "\n";
                foreach (CompilerError e in res.Errors)
                {
                    msg += e.ErrorText + "\n";
                }
                throw new ArgumentException(msg);
            }

            return res.CompiledAssembly.GetType(ClassFullName);
        }

        public object MakeObject(object[] objs)
        {
            // The array is passed as the IList. If it is shorter than the property count, the
            // failure comes on property access, not here. A getter whose element has another type
            // throws InvalidCastException.
            object o = constructorInfo.Invoke(new object[] { objs });
            return o;
        }

        public object MakeObject(IList objs)
        {
            object o = constructorInfo.Invoke(new object[] { objs });
            return o;
        }

        public Type Type
        {
            get { return generatedClass; }
        }
    }
}
