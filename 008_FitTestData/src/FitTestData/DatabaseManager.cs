namespace FitTestData
{
	using System;
	using System.Collections.Generic;
	using System.Reflection;
	using System.IO;
	using TranslationConnector;

	/// <summary>
	/// A Static class that handles Fit Test Database IO for the application.
	/// It stores the current database Module used and its choice of database
	/// </summary>
	public static class DatabaseManager
	{
		private static string settingsDirectory;
		private static string dataDirectory;
		private static IFitTestDatabase currentDatabase = null;
		private static DbInfo currentDatabaseInfo = new DbInfo("", "", "");
		private static bool dbmInitialized = false;
		private static List<FTDbPlugInInfo> availableTypes = new List<FTDbPlugInInfo>();
		private static Dictionary<string, IFitTestDatabaseModule> databaseModules
								= new Dictionary<string, IFitTestDatabaseModule>();
		/// <summary>
		/// Overwritten by Initialize and SetDefaultModuleType.
		/// </summary>
		private static string defaultModuleType = "FitTestAccessModule";

		/// <summary>
		/// Accessor for the current database info
		/// </summary>
		public static DatabaseManager.DbInfo CurrentDatabaseInfo
		{
			get { return currentDatabaseInfo; }
		}

		/// <summary>
		/// Get the current Database
		/// </summary>
		/// <returns></returns>
		public static IFitTestDatabase GetCurrentDatabase()
		{
			return currentDatabase;
		}


		// Allow the default module type to be changed at run time (for when the FTA and
		// single source addin are used together)
		public static void SetDefaultModuleType(string moduleType)
		{
			defaultModuleType = moduleType;
		}

		/// <summary>
		/// The first time we run this, we specify a directory to store settings and data
		/// </summary>
		/// <param name="SettingsDirectory"></param>
		/// <param name="DataDirectory"></param>
		public static bool Initialize(string SettingsDirectory, string DataDirectory, string DatabaseType, string DatabaseName)
		{
			// Only the first call takes effect; later calls return true without changing
			// directories or the selected database.
			if (dbmInitialized)
			{
				return true;
			}
			dbmInitialized = true;
			settingsDirectory = SettingsDirectory;
			dataDirectory = DataDirectory;
			defaultModuleType = DatabaseType;
			LoadPlugs();
			
			foreach (FTDbPlugInInfo info in availableTypes)
			{
				IFitTestDatabaseModule module = instantiateDatabaseModuleByType (info.type);
				if (module != null)
				{
					// Keyed by the FTDbName attribute text; two modules with the same name make
					// Add throw.
					databaseModules.Add(info.name, module);
				}
			}

			return SelectDatabase(defaultModuleType, DatabaseName);
		}

		public static bool SelectDatabase(string moduleType, string name)
		{
			IFitTestDatabaseModule module;
			IFitTestDatabase testDatabase = null;
			bool result = false;
			// An unknown module name returns false and leaves the current database unchanged.
			if (databaseModules.TryGetValue(moduleType, out module))
			{
				try
				{
					testDatabase = module.InstantiateDatabase(name);
				}
				catch (IFitTestDatabaseLinkException)
				{
					// Rethrow to handle in UI
					testDatabase = null;
					// Link failures propagate to the caller; the current database stays as it was.
					throw;
				}
				if (testDatabase != null)
				{
					currentDatabase = testDatabase;
					currentDatabaseInfo = new DbInfo(currentDatabase.DatabaseName, module.PlugInName, module.PlugInDisplayName);
					result = true;
				}
				else
				{
					result = false;
				}
			}
			else
			{
				result = false;
			}
			return result;
		}

		public static bool TestDatabaseIsWritable(IFitTestDatabase dbToTest)
		{
			bool result = false;
			if (dbToTest == null)
			{
				return result;
			}

			IFitTestDatabase testDb = dbToTest;
			// Writes a throwaway record and deletes it again; a successful save is taken as proof
			// of write access.
			DailyCheckRecord dailyCheckRecord = new DailyCheckRecord();
			dailyCheckRecord.SN = "IGNORE";   // Shouldn't be in a list box, though...
			dailyCheckRecord.TestDateTime = DateTime.Now;
			if (!testDb.SaveDailyCheckRecord(dailyCheckRecord, false))
			{
				result = false;
			}
			else
			{
				testDb.DeleteDailyCheckRecord(dailyCheckRecord);
				result = true;
			}

			return result;
		}

		/// <summary>
		/// For SingleSourceGlueware use, we create a database instance of a specified DBtype
		/// without activating it
		/// </summary>
		public static IFitTestDatabase CreateDatabaseInstance(string moduleType, string name)
		{
			IFitTestDatabaseModule module;
			IFitTestDatabase testDatabase = null;
			// Unlike SelectDatabase, the instance is not made current and null is returned for an
			// unknown module.
			if (databaseModules.TryGetValue(moduleType, out module))
			{
				try
				{
					testDatabase = module.InstantiateDatabase(name);
				}
				catch (IFitTestDatabaseLinkException)
				{
					// Rethrow to handle in UI
					throw;
				}
			}
			return testDatabase;
		}

		public static bool DeleteDatabaseLink(string moduleName, string databaseName, bool deletePermanently)
		{
			IFitTestDatabaseModule module;
			bool result = false;
			// don't allow deletion of the currently used database
			if (currentDatabaseInfo.Module == moduleName && currentDatabaseInfo.Name == databaseName)
			{
				return result;
			}
			if (databaseModules.TryGetValue(moduleName, out module))
			{
				result = module.DeleteDatabaseConnection(databaseName, deletePermanently);
			}
			return result;
		}

		public static bool GetDatabaseProperties(string moduleName, string databaseName, out string[] names, out string[] values)
		{
			IFitTestDatabaseModule module;
			bool result = false;
			if (databaseModules.TryGetValue(moduleName, out module))
			{
				result = module.GetDatabaseProperties(databaseName, out names, out values);
			}
			else
			{
				names = new string[0];
				values = new string[0];
			}
			return result;
		}

		public static List<FTDbPlugInInfo> GetSupportedDatabaseTypes()
		{
			return availableTypes;
		}

		public static List<DbInfo> GetAvailableDatabases()
		{
			List<DbInfo> result = new List<DbInfo>();
			foreach (FTDbPlugInInfo info in availableTypes)
			{
				// Indexer assumes every plug-in type got a module; a type whose instantiation
				// returned null would throw here.
				List<string> dbNames = databaseModules[info.name].AvailableDatabases;
				foreach (string name in dbNames)
				{
					result.Add(new DbInfo(name, info.name, databaseModules[info.name].PlugInDisplayName));
				}
			}
			return result;
		}

		public static List<IFitTestDatabaseModule> GetBrowsableModules()
		{
			List<IFitTestDatabaseModule> result = new List<IFitTestDatabaseModule>();
			foreach (FTDbPlugInInfo info in availableTypes)
			{
				IFitTestDatabaseModule module = databaseModules[info.name];
				if (module.CanBrowseForNew)
				{
					result.Add(module);
				}
			}
			return result;
		}

		public static bool ModuleCanDeleteBackingFile(DatabaseManager.DbInfo dbInfo)
		{
			try
			{
				// A module name that was never loaded is reported as unable to delete.
				return databaseModules[dbInfo.Module].CanDeleteBackingFile;
			}
			catch (KeyNotFoundException)
			{
				return false;
			}
		}

		public static bool BackupDatabase(ref string resultMessage)
		{
			bool result = true;
			// currentDatabaseInfo starts as a non-null placeholder with an empty module, so before
			// a selection the lookup below throws KeyNotFoundException.
			if (CurrentDatabaseInfo != null)
			{
				resultMessage = string.Empty;
				result = databaseModules[currentDatabaseInfo.Module]
					.BackupDatabase(currentDatabaseInfo.Name, dataDirectory, ref resultMessage);
			}
			return result;
		}

		#region helper functions
		private static IFitTestDatabaseModule instantiateDatabaseModuleByType(Type type)
		{
			IFitTestDatabaseModule result = null;
			object[] objectParams = new object[2];
			objectParams[0] = settingsDirectory;
			objectParams[1] = dataDirectory;

			// Modules must have a public constructor taking the settings and data directories, in
			// that order.
			result = (IFitTestDatabaseModule)Activator.CreateInstance(type, objectParams);

			return result;
		}

		/// <summary>
		/// Load all types derived from IFitTestDatabaseModule in plugin Databases.
		/// Store their names ('FitTestAccessDatabase') and their type for later use.
		/// Then instantiate one of each database type so we can communicate with the
		/// quert available fit test databases.
		/// <remarks>Preliminary: this will only search for fit test
		/// database plugins in the application's own folder</remarks>
		/// </summary>
		private static void LoadPlugs()
		{
			// this version only selects database files in the application directory
			string[] filePaths = Directory.GetFiles(".", "*Database.dll");

			availableTypes.Clear();

			foreach (string path in filePaths)
			{
				Assembly assembly = null;
				try
				{
					assembly = Assembly.LoadFrom(path);
				}
				catch (BadImageFormatException)
				{
					// Non-.NET DLLs matching the pattern are skipped.
					continue;
				}

				Type[] typesInAssembly = new Type[0];

				try
				{
					// If some types fail to load, the assembly contributes no modules.
					typesInAssembly = assembly.GetTypes();
				}
				catch (Exception)
				{
				}

				// Declared outside the loop, so a second module type in one assembly without an
				// attribute inherits the previous type's values.
				string name = string.Empty;
				string description = string.Empty;
				string displayName = string.Empty;
				foreach (Type type in typesInAssembly)
				{
					// Matched by interface name only, not by full type identity.
					if (type.GetInterface("IFitTestDatabaseModule") != null)
					{
						object[] attributes = type.GetCustomAttributes(typeof(FTDbNameAttribute), false);
						if (attributes.Length > 0)
						{
							name = attributes[0].ToString();
						}
						object[] attributes2 = type.GetCustomAttributes(typeof(FTDbDescriptionAttribute), false);
						if (attributes2.Length > 0)
						{
							description = attributes2[0].ToString();
						}
						object[] attributes3 = type.GetCustomAttributes(typeof(FTDbDisplayNameAttribute), false);
						if (attributes3.Length > 0)
						{
							displayName = attributes3[0].ToString();
						}
						availableTypes.Add(new FTDbPlugInInfo(type, name, description, displayName));
					}
				}
			}
		}
		#endregion

		#region inner helper classes
		public struct FTDbPlugInInfo
		{
			public Type type;
			public string name;
			public string description;
			public string displayName;

			public FTDbPlugInInfo (Type type, string name, string description, string displayName)
			{
				this.type = type;
				this.name = name;
				this.description = description;
				this.displayName = displayName;
			}
		}

		public class DbInfo
		{
			public string Name;
			public string Module;
			public string DisplayName;
			public override string ToString()
			{
				// DisplayName must be non-null; Translate is applied at display time.
				return String.Format("{0} ({1})", Name, DisplayName.Translate());
			}
			public DbInfo(string Name, string Module, string DisplayName)
			{
				this.Name = Name;
				this.Module = Module;
				this.DisplayName = DisplayName;
			}
		}
		#endregion
	}
}
