/*
 * Starts the external updater and cleans up after it. StartUpdate makes a fresh folder under
 * UpdaterTemp beside the entry assembly, copies AutoUpdater.exe into it, and launches that copy
 * with encoded arguments without waiting for it. DeleteUpdateTemp removes UpdaterTemp together
 * with every such folder.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using Tools;
using ProcessStartInfo = System.Diagnostics.ProcessStartInfo;
using Process = System.Diagnostics.Process;
using SOLRITRA.Utils;

namespace SOLRITRA.Client.CY.Modules.Util
{
    public class AppVersion
    {
        public static void StartUpdate(AppCheckUpdaterRequestDto request, AppCheckUpdaterResponseDto response)
        {
            // Takes the directory part of the entry assembly path: C:\App\Client.exe gives C:\App.
            string appDir = Assembly.GetEntryAssembly().Location.Substring(0, Assembly.GetEntryAssembly().Location.LastIndexOf(Path.DirectorySeparatorChar));
            string tempPath = Path.Combine(appDir, "UpdaterTemp");
            if (!Directory.Exists(tempPath))
            {
                Directory.CreateDirectory(tempPath);
            }
            // Each call gets a new 32-character lowercase hex folder name, which keeps separate
            // runs apart.
            tempPath = Path.Combine(tempPath, Guid.NewGuid().ToString().Replace("-", "").ToLower());
            if (!Directory.Exists(tempPath))
            {
                Directory.CreateDirectory(tempPath);
            }
            string tempExePath = Path.Combine(tempPath, "AutoUpdater.exe");
            File.Copy(Path.Combine(appDir, "AutoUpdater.exe"), tempExePath, true);
            ProcessStartInfo processStartInfo = new ProcessStartInfo(tempExePath);
            processStartInfo.UseShellExecute = true;
            processStartInfo.WorkingDirectory = tempExePath.Substring(0, tempExePath.LastIndexOf(Path.DirectorySeparatorChar));
            // After the literal word update come seven tokens, each UTF-8 text encoded as Base64.
            // The Base64 alphabet has no spaces, so paths and JSON cannot split the list. The
            // tokens, in order, are the entry assembly name, the app folder, the temp folder, the
            // response JSON, the completion URL, the request JSON, and a completion record with
            // the previous version, new version and store ids. The tokens are read by position.
            processStartInfo.Arguments = "update " +
            Convert.ToBase64String(Encoding.UTF8.GetBytes(Assembly.GetEntryAssembly().GetName().Name)) + " " +
            Convert.ToBase64String(Encoding.UTF8.GetBytes(appDir)) + " " +
            Convert.ToBase64String(Encoding.UTF8.GetBytes(tempPath)) + " " +
            Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonHelper.ToJson(response))) + " " +
            Convert.ToBase64String(Encoding.UTF8.GetBytes(Session.SaaSApiUrl + "/sys.svc/updatercomplete")) + " " +
            Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonHelper.ToJson(request))) + " " +
            Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonHelper.ToJson(new AppUpdaterCompleteRequestDto() { PreVersionId = request.CurrentVersionId, VersionId = response.VersionId, StoreId = request.StoreId })));
            Process.Start(processStartInfo);
        }

        public static void DeleteUpdateTemp()
        {
            try
            {
                string appDir = Assembly.GetEntryAssembly().Location.Substring(0, Assembly.GetEntryAssembly().Location.LastIndexOf(Path.DirectorySeparatorChar));
                string tempPath = Path.Combine(appDir, "UpdaterTemp");
                if (Directory.Exists(tempPath))
                {
                    // Any failure, such as a file still in use, is swallowed and leaves whatever
                    // could not be deleted.
                    Directory.Delete(tempPath, true);
                }
            }
            catch (Exception)
            {
            }
        }

    }
}
