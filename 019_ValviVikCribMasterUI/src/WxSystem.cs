/*
 * Starts up the application's data layer. Initialize turns on form skins and the search-case
 * option. LoadDataSource then loops, opening the Base database and setting up custom fields. After
 * each failure it lets the user pick a data source, and it stops once it succeeds, the data source
 * is locked, or the user cancels. Listeners on AfterLoadDataSource run only after a successful
 * load. It also offers lazily created GridManager and UserManager singletons and reflection
 * helpers that build objects from type names.
 */
namespace ValviVik.CribMaster.UI
{
	using System;
	using System.Reflection;
	using System.Windows.Forms;
	using DevExpress.Skins;
	using Csla.WORMapper;
	using static ValviVik.CribMaster.BOL.ContextHelper;
	using ValviVik.CribMaster.Data;
	using ValviVik.CribMaster.Data.Util;
	using ValviVik.CribMaster.UI.Forms;
	using ValviVik.CribMaster.UI.Util;
	using ValviVik.CribMaster.Util;

	public class WxSystem
	{
		public static void Initialize()
		{
            SkinManager.EnableFormSkins();
            // The ForceUpperCase setting is read from the local Options\Performance settings and
            // is false when absent.
            Csla.WORMapper.SQLHelper.ForceUpperCaseSearch = ValviVik.CribMaster.Data.Util.LocalSettingsCache.Get(@"Options\Performance", "ForceUpperCase", false);
        }

		public static bool LoadDataSource()
		{
			// The current principal is logged out before loading, so the load starts with no
			// signed-in user.
			Csla.WORMapper.AdminPrincipal.Logout();
            return LoadDataSource(null);
		}

		public delegate void SystemEventHandler(object sender, EventArgs e);

		public static event SystemEventHandler AfterLoadDataSource;

		public static bool LoadDataSource(Wilson.ORMapper.IInterceptCommand interceptor)
		{
			bool success = false;
			// If the Base configuration is empty, success stays false, so the pass goes straight
			// to the data-source dialog.
			while (!success)
			{
				if (!Cfg.IsEmptyDatabaseConfiguration(Convert.ToString(SchemaCategory.Base)))
				{
					try
					{
						GlobalSettings.ForceDatabaseInitialization();

						if (!CustomFieldManager.IsInitialized)
						{
							CustomFieldManager.Initialize(SchemaCategory.Base);
						}

						success = true;
					}
					catch (Exception ex)
					{
						Splash.CloseSplashScreen(true);
						ValviVik.CribMaster.UI.Util.ExceptionHelper.ShowFriendlyException(ex, "Error opening database", MessageBoxIcon.Warning);
						// When the innermost cause is a data-portal access denial, a registration
						// form is shown. The loop then tries the load again.
						if (ValviVik.CribMaster.Util.ExceptionHelper.GetInnermostException(ex) is ValviVik.CribMaster.Data.Security.DataPortalAccessException)
						{
							using (var frm = new RegisterMACAddressForm())
							{
								frm.StartPosition = FormStartPosition.CenterParent;
								frm.ShowDialog();
							}
						}
					}
				}

				// The Pending schema is checked on each pass regardless of the Base outcome;
				// any failure here is ignored and does not affect success.
				if (!Cfg.IsEmptyDatabaseConfiguration(Convert.ToString(SchemaCategory.Pending)))
				{
					try
					{
						Csla.WORMapper.CommandWithArg<bool, Csla.WORMapper.WORMapperBusinessBase<ValviVik.CribMaster.Data.GlobalSettings>.ExistsCommand, object>.Execute("Pending", null);
					}
					catch (Exception) { }
				}

				if (!success)
				{
					Splash.CloseSplashScreen();

					// A locked data source cannot be changed through the dialog, so the error ends
					// the loop and returns false.
					if (GlobalSettingsCache.LockDataSource)
					{
                        WxMessageBox.Show(ValviVik.CribMaster.BOL.Properties.Resources.IDP_FAILED_OPEN_DATABASE_DATASOURCELOCKED, MessageBoxButtons.OK, MessageBoxIcon.Error);
						break;
					}

					using (FormDataSource frm = new FormDataSource())
					{
						// A cancelled dialog returns false, while OK runs the loop again with the
						// new settings.
						if (frm.ShowDialog() != DialogResult.OK)
						{
							break;
						}
					}
				}

				// The interceptor is attached only on a successful pass. Any error while attaching
				// it is ignored, and the method still returns true.
				if (success && interceptor != null)
				{
					try
					{
						ValviVik.CribMaster.Data.Environment.GetObjectSpace(SchemaCategory.Base).SetInterceptor(interceptor);
					}
					catch (Exception) { }
				}
			}

			if (success && AfterLoadDataSource != null)
			{
				AfterLoadDataSource(null, EventArgs.Empty);
			}

			return success;
		}

		/// <summary>
		/// Dynamically create a class using a partial assembly name
		/// </summary>
		public static object CreateClassByName(string PartialAssemblyName, string QualifiedClassName)
		{
			// The type is looked up by its full name in the assembly loaded from the partial name,
			// and its parameterless constructor is called.
			return Activator.CreateInstance(Assembly.LoadWithPartialName(PartialAssemblyName).GetType(QualifiedClassName));
		}

		public static object CreateClassByName(string QualifiedClassName)
		{
			// The name is resolved relative to the ValviVik.CribMaster.UI namespace, so callers
			// pass only the remainder.
			Type A = Type.GetType("ValviVik.CribMaster.UI." + QualifiedClassName);

			if (A != null)
			{
                return Activator.CreateInstance(A);
            }
            else
			{
				throw new Exception("Cannot create instance of type " + QualifiedClassName);
			}
		}

        public const string PRIMARY_CONNECTION_NAME = "ValviVik.CribMaster.Data.DataManager";
        private static GridManager _GridManager;
        private static UserManager _userManager;

        public static GridManager GridManager
        {
            get
            {
                // The manager is created on first access and the same instance is returned after
                // that.
                if (_GridManager == null)
                {
                    _GridManager = new GridManager();
                }
                return _GridManager;
            }
        }


        public static Csla.WORMapper.DataHelper DataHelper
        {
            // No instance of its own is kept here, because each access returns the library's
            // global DataHelper.
            get { return Csla.WORMapper.DataHelper.Global; }
        }

        public static UserManager UserManager
        {
            get
            {
                // Like GridManager, this is created on first use and reused.
                if (_userManager == null)
                {
                    _userManager = new UserManager();
                }
                return _userManager;
            }
        }
	}
}
