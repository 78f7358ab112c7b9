using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using SoldeVex.PriveBex.Data.Element;

namespace SoldeVex.PriveBex.Data.Core
{
    /// <summary>
    /// Runs a data source: the public method of that name on LoadDataSet or LoadStoreData, found by reflection.
    /// </summary>
    public class StoreData
    {
        #region variable

        private static StoreData instance = null;

        private static readonly Type[] sourceTypes = new Type[] { typeof(LoadDataSet), typeof(LoadStoreData) };

        public static StoreData Instance
        {
            get
            {
                if (instance == null)
                    instance = new StoreData();
                return instance;
            }
        }

        #endregion

        #region data source

        /// <summary>
        /// The rows of data source storeName called with parameters, every value as a string ("" for null).
        /// A missing data source or a failing call gives no rows and the message in error.
        /// </summary>
        public IEnumerable<Dictionary<String, String>> LoadDataSource(String storeName, Object[] parameters, String token, ref String error)
        {
            List<Dictionary<String, String>> rows = new List<Dictionary<String, String>>();
            foreach (Type type in sourceTypes)
            {
                MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance)
                    .FirstOrDefault(x => x.Name == storeName && x.GetParameters().Length == parameters.Length);
                if (method == null)
                    continue;

                Object target = type.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static).GetValue(null);
                try
                {
                    IEnumerable result = method.Invoke(target, parameters) as IEnumerable;
                    if (result != null)
                    {
                        foreach (Dictionary<String, Object> item in result)
                        {
                            rows.Add(item.ToDictionary(x => x.Key, x => Convert.ToString(x.Value)));
                        }
                    }
                }
                catch (TargetInvocationException ex)
                {
                    error = ex.InnerException.Message;
                }
                return rows;
            }
            error = "Data source " + storeName + " not found.";
            return rows;
        }

        #endregion
    }
}
