using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace SoldeVex.PriveBex.Core.Util
{
    public class ReflectionUtil
    {
        #region variable

        private static ReflectionUtil instance = null;

        public static ReflectionUtil Instance
        {
            get
            {
                if (instance == null)
                    instance = new ReflectionUtil();
                return instance;
            }
        }

        #endregion

        #region invoke

        /// <summary>
        /// Loads dllName from the application folder and calls classFullName.methodName (the overload
        /// with n parameters) on the class, or on a new instance of it. Objects in parameters are
        /// passed as they are, so changes made to them are seen by the caller.
        /// </summary>
        public Object InvokeMethod(String dllName, String classFullName, String methodName, Int32 n, ref Object[] parameters)
        {
            if (!dllName.EndsWith(".dll", StringComparison.OrdinalIgnoreCase))
                dllName = dllName + ".dll";
            Assembly assembly = Assembly.LoadFrom(Path.Combine(AppContext.BaseDirectory, dllName));
            Type type = assembly.GetType(classFullName, true);
            MethodInfo method = type.GetMethods().First(x => x.Name == methodName && x.GetParameters().Length == n);
            Object target = method.IsStatic ? null : Activator.CreateInstance(type);
            return method.Invoke(target, parameters);
        }

        #endregion
    }
}
