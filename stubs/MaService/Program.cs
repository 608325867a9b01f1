// Stand-in for the trace program: opens the IMaService endpoint of App.config (loopback) and, once
// the SW has connected, turns typed commands into the SW's callbacks (what the trace program's
// buttons and menus do). "help" lists the commands.
using System;
using System.Configuration;
using System.Linq;
using System.ServiceModel;
using NorroBex.Modules.Trace.DataItem;
using NorroBex.Modules.Trace.MaServiceRef;
using MaTraceType = NorroBex.Modules.Trace.MaServiceRef.MaTraceType;

namespace MaService
{
    public static class Program
    {
        private const string Help =
            "start <id> [continuous] | stop <id> | open <file.std> | save <file.std> <id> | overwrite <file.std> <id>\n" +
            "csv <folder> <name> <id> | export <folder> <id> | setting <id> ... | param <file> <id> | delete <id> | list | exit";

        public static void Main()
        {
            MaService service = new MaService();
            service.Received += Console.WriteLine;
            using (ServiceHost host = new ServiceHost(service))
            {
                host.AddServiceEndpoint(typeof(IMaService), MaService.CreateBinding(), ConfigurationManager.AppSettings["MaServiceAddress"]);
                host.Open();
                Console.WriteLine("listening on " + host.Description.Endpoints[0].Address);
                Console.WriteLine(Help);
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    string[] args = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (args.Length == 0)
                    {
                        continue;
                    }
                    if (service.Callback == null && args[0] != "help")
                    {
                        Console.WriteLine("the SW has not connected yet");
                        continue;
                    }
                    try
                    {
                        Console.WriteLine(Run(service, args));
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.Message);
                    }
                    if (args[0] == "exit")
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Runs one command against the SW and returns what to show.
        /// </summary>
        public static string Run(MaService service, string[] args)
        {
            IMaServiceCallback sw = service.Callback;
            // Most commands name the drive last; its latest trace data is what they save or show.
            uint id = 0;
            MaTraceFileData latest = null;
            if (args.Length > 1 && uint.TryParse(args[args.Length - 1], out id))
            {
                service.LatestData.TryGetValue(id, out latest);
            }
            switch (args[0])
            {
                case "start":
                    MaTraceType type = args.Length > 2 && args[2] == "continuous" ? MaTraceType.Succession : MaTraceType.Single;
                    return sw.StartTraceSW(new[] { type }, new[] { ParseId(args[1]) }).ToString();
                case "stop":
                    return sw.StopTraceSW(new[] { id }).ToString();
                case "open":
                    MaTraceFileData read = null;
                    MaReturnCode code = sw.GetSTDFileData(args[1], ref read);
                    if (code == MaReturnCode.OK)
                    {
                        // A file becomes a drive of its own under the first component number it names.
                        uint fileId = read.ServoInfo.Count > 0 ? read.ServoInfo[0].servo_no : 0;
                        service.LatestData[fileId] = read;
                        return code + ": " + read.MeasureAxes.Count + " axes, " + read.DataSize + " samples (as " + fileId + ")";
                    }
                    return code.ToString();
                case "save":
                    return sw.SaveFileDataSW(args[1], latest).ToString();
                case "overwrite":
                    return sw.OverwriteSaveFileDataSW(args[1], latest).ToString();
                case "csv":
                    return sw.SaveCSVDataSW(args[1], args[2], latest).ToString();
                case "export":
                    return sw.BulkExportFileDataSW(args[1], latest).ToString();
                case "setting":
                    uint[] ids = args.Skip(1).Select(ParseId).ToArray();
                    bool change = false;
                    MaTraceFileData[] settings = ids.Select(x => service.Settings.TryGetValue(x, out MaTraceFileData s) ? s : null).ToArray();
                    MaReturnCode result = sw.SetSWTraceSetting(ids, ref change, ref settings);
                    if (change)
                    {
                        for (int i = 0; i < settings.Length && i < ids.Length; i++)
                        {
                            service.Settings[ids[i]] = settings[i];
                        }
                    }
                    return result + (change ? " (changed)" : " (unchanged)");
                case "param":
                    return sw.OpenParamView(args[1], latest).ToString();
                case "delete":
                    if (service.IsTracing(id))
                    {
                        return "stop the trace first";
                    }
                    MaReturnCode deleted = sw.DeleteServo(id);
                    if (deleted == MaReturnCode.OK)
                    {
                        service.SetServoStatus(MaServoOperationStatus.DELETE, new MaServoInfo { ServoCompornentID = id });
                    }
                    return deleted.ToString();
                case "list":
                    return string.Join(Environment.NewLine, service.Servos.Values.Select(x =>
                        x.ServoCompornentID + " " + x.ServoNm + (x.IsOnline ? " online" : " offline") +
                        (service.Status.ContainsKey(x.ServoCompornentID) ? " " + service.Status[x.ServoCompornentID] : string.Empty)));
                case "exit":
                    return sw.ExitApp(service.GetApplicationConfig(), service.GetTraceData()).ToString();
                default:
                    return Help;
            }
        }

        private static uint ParseId(string text)
        {
            return uint.Parse(text);
        }
    }
}
