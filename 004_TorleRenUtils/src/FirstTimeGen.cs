/*
 * Records a timestamp by generating a small assembly on disk, and reads a timestamp back from such
 * an assembly later. CreateGen emits a public type MyDynamicType. Its parameterless constructor
 * stores a string holding DateTime.Now, captured at generation time, in a private field that the
 * DateTimeNow property exposes. The assembly is then saved under the common application data
 * folder. GetInstDate loads an assembly from a path under the same folder, creates that type with
 * no arguments and parses the property value into a DateTime. Both methods catch every exception
 * and log it: CreateGen then writes nothing, and GetInstDate returns DateTime.MinValue.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;
using TorleRen.Utils;
using System.IO;
using System.Globalization;

namespace TorleRen.Utils
{
    public class FirstTimeGen
    {
        public static void CreateGen()
        {
            try
            {
                string assemblyFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
                // The decrypted suffix is appended directly, so it must carry its own leading
                // separator. The resulting folder is both the save directory given to
                // DefineDynamicAssembly and the directory created just before saving.
                assemblyFolder = assemblyFolder + EncDec.Decrypt("9IMh9lIk7GSjV1B4g91yHQ==", "TorleRen");
                // Creates an assemblyName object.
                AssemblyName assemblyName = new AssemblyName(EncDec.Decrypt("8AQk68aJ0r6tjLac22MauQ==", "TorleRen"));
                // Creates a new assembly. 
                AssemblyBuilder newAssembly = AppDomain.CurrentDomain.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Save, assemblyFolder);
                // Defines a dynamic module 
                ModuleBuilder dynamicModule = newAssembly.DefineDynamicModule(assemblyName.Name, assemblyName.Name + ".dll");
                // Defines a new public type. 
                TypeBuilder myType1 = dynamicModule.DefineType("MyDynamicType", TypeAttributes.Public);
                // Defines a private field of type string. 
                FieldBuilder fieldString = myType1.DefineField("m_dateTimeNow", typeof(String), FieldAttributes.Private);
                // Builds a constructor for the new type. 
                Type[] parameterTypes = { typeof(String) };
                // This one-argument constructor is the only code that writes the field during
                // construction; the parameterless constructor below delegates to it.
                ConstructorBuilder constructor = myType1.DefineConstructor(MethodAttributes.Public, CallingConventions.Standard, parameterTypes);
                ILGenerator constructorIL = constructor.GetILGenerator();
                // Standard constructor body: load this, run the base object constructor first,
                // then store argument 1 (the string) into the private field.
                constructorIL.Emit(OpCodes.Ldarg_0);
                constructorIL.Emit(OpCodes.Call, typeof(Object).GetConstructor(Type.EmptyTypes));
                constructorIL.Emit(OpCodes.Ldarg_0);
                constructorIL.Emit(OpCodes.Ldarg_1);
                constructorIL.Emit(OpCodes.Stfld, fieldString);
                constructorIL.Emit(OpCodes.Ret);

                /////////////////constructor 2///////////////
                ConstructorBuilder constructor2 = myType1.DefineConstructor(MethodAttributes.Public, CallingConventions.Standard, Type.EmptyTypes);
                ILGenerator constructor2IL = constructor2.GetILGenerator();
                constructor2IL.Emit(OpCodes.Ldarg_0);
                // DateTime.Now is evaluated here, while generating, and embedded in the IL as a
                // literal. Every later instance of the saved type therefore returns this same
                // generation-time string, not the time it was created. Its text format follows the
                // current culture of the generating process.
                constructor2IL.Emit(OpCodes.Ldstr, DateTime.Now.ToString());
                // Passes this and the literal on to the one-argument constructor, which runs the
                // base constructor and stores the value.
                constructor2IL.Emit(OpCodes.Call, constructor);
                constructor2IL.Emit(OpCodes.Ret);

                //////////////end constructor2////////////////
                // Defines a public property named DateTimeNow that gets and sets the value 
                // of the private field. 
                PropertyBuilder dateTimeNow = myType1.DefineProperty("DateTimeNow", PropertyAttributes.HasDefault, typeof(String), null);

                // The property "get" and "set" accessors. 
                MethodAttributes getSetAttr = MethodAttributes.Public | MethodAttributes.SpecialName | MethodAttributes.HideBySig | MethodAttributes.Family | MethodAttributes.FamANDAssem;
                MethodBuilder propertyGet = myType1.DefineMethod("get_DateTimeNow", getSetAttr, typeof(String), Type.EmptyTypes);

                // Getter body: load this, read the field and return it.
                ILGenerator numberGetIL = propertyGet.GetILGenerator();
                numberGetIL.Emit(OpCodes.Ldarg_0);
                numberGetIL.Emit(OpCodes.Ldfld, fieldString);
                numberGetIL.Emit(OpCodes.Ret);

                MethodBuilder propertySet = myType1.DefineMethod("set_DateTimeNow", getSetAttr, null, new Type[] { typeof(String) });

                // Setter body: load this and the value argument, then store the value into the
                // field.
                ILGenerator numberSetIL = propertySet.GetILGenerator();
                numberSetIL.Emit(OpCodes.Ldarg_0);
                numberSetIL.Emit(OpCodes.Ldarg_1);
                numberSetIL.Emit(OpCodes.Stfld, fieldString);
                numberSetIL.Emit(OpCodes.Ret);

                // Without these bindings, reflection could find DateTimeNow but GetValue would
                // have no getter to call.
                dateTimeNow.SetGetMethod(propertyGet);
                dateTimeNow.SetSetMethod(propertySet);

                // CreateType completes the type; it has to run before Save writes the assembly.
                myType1.CreateType();
                // The output directory is created here if it is absent, before Save writes into
                // it.
                if (!Directory.Exists(assemblyFolder))
                {
                    Directory.CreateDirectory(assemblyFolder);
                }
                // The file name equals the one given to DefineDynamicModule, so the module is
                // written as this file.
                newAssembly.Save(assemblyName.Name + ".dll");
            }
            catch (Exception exp)
            {
                // Failures are logged and swallowed; callers get no signal that nothing was
                // written.
                LogWriter.GetLogger().WriteError("FirstTimeGen CreateGen Failed", exp);
            }
        }

        /// <summary>
        /// Returns the timestamp stored in the generated assembly, or DateTime.MinValue when the
        /// file is absent or any step throws.
        /// </summary>
        public static DateTime GetInstDate()
        {
            DateTime installDate;
            string assemblyFolder;
            try
            {
                installDate = DateTime.MinValue;
                assemblyFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                // Here the decrypted text names the assembly file itself, since the result is
                // checked with File.Exists and loaded directly.
                assemblyFolder = assemblyFolder + EncDec.Decrypt("6bdf/Lng+gSoqO/el+tcc98TgJdwVsMO8fUfviKbpsM=", "TorleRen");

                if (File.Exists(assemblyFolder))
                {
                    Assembly newAssembly = Assembly.LoadFrom(assemblyFolder);
                    // An empty argument array selects the parameterless constructor, which stores
                    // the string embedded when the assembly was generated.
                    object myType = newAssembly.CreateInstance("MyDynamicType", true, BindingFlags.CreateInstance, null, new Object[] { }, null, null);
                    object fieldDateTimeNow = myType.GetType().GetProperty("DateTimeNow").GetValue(myType, null);

                    try
                    {
                        // The stored string was produced with the generating culture, so it is
                        // first parsed with the current culture.
                        installDate = DateTime.Parse(fieldDateTimeNow.ToString());
                    }
                    catch (FormatException)
                    {
                        // If the current culture cannot read it, parsing is retried with the
                        // invariant culture. A second FormatException reaches the outer catch and
                        // yields MinValue.
                        installDate = DateTime.Parse(fieldDateTimeNow.ToString(), CultureInfo.InvariantCulture);
                    }
                }
                return installDate;
            }
            catch (Exception exp)
            {
                LogWriter.GetLogger().WriteError("FirstTimeGen GetInstDate Failed", exp);
                // MinValue serves as the "no date" result, the same value returned when the file
                // does not exist.
                return DateTime.MinValue;
            }
        }
    }
}
