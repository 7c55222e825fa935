// Stands in for: fastboot.exe (README "Stand-ins", stubs/Device): adb.exe copied as fastboot.exe runs this.
// The phones that "adb reboot bootloader" (or "adb stub mode bootloader") put in their bootloader answer:
// devices, getvar <name|all>, reboot [bootloader|recovery|fastboot], reboot-bootloader, continue; option -s.
// As the real fastboot does, it prints status to standard error, and with no phone in its bootloader it
// waits, printing "< waiting for any device >".
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace DeviceStub
{
    static class FastbootTool
    {
        public static int Run(string[] argv)
        {
            var args = argv.ToList();
            string serial = null;
            if (args.Count > 1 && args[0] == "-s")
            {
                serial = args[1];
                args.RemoveRange(0, 2);
            }
            string command = args.Count > 0 ? args[0] : "";
            if (command == "")
            {
                Console.Error.WriteLine("fastboot: usage: no command");
                return 1;
            }
            if (command == "--version" || command == "version")
            {
                Console.WriteLine("fastboot version 33.0.3-stand-in");
                return 0;
            }
            bool waited = false;
            while (true)
            {
                int rc = -1;
                var held = new System.IO.StringWriter();
                using (Host host = Host.Open())
                {
                    List<Phone> phones = host.Phones.Where(p => p.Get("mode") == "bootloader" && p.Get("state") != "detached"
                        && (serial == null || p.Serial == serial)).ToList();
                    if (command == "devices")
                    {
                        foreach (Phone p in phones) Console.WriteLine(p.Serial + "\tfastboot");
                        return 0;
                    }
                    if (phones.Count > 1)
                    {
                        Console.Error.WriteLine("fastboot: error: Multiple devices connected; use -s");
                        return 1;
                    }
                    if (phones.Count == 1)
                    {
                        // The status lines are held until the state is saved and the lock is
                        // released.
                        System.IO.TextWriter error = Console.Error;
                        Console.SetError(held);
                        try
                        {
                            rc = Execute(host, phones[0], command, args.Skip(1).ToList());
                            host.Save();
                        }
                        finally { Console.SetError(error); }
                    }
                }
                if (rc >= 0)
                {
                    Console.Error.Write(held.ToString());
                    return rc;
                }
                if (!waited)
                {
                    Console.Error.WriteLine("< waiting for " + (serial ?? "any device") + " >");
                    waited = true;
                }
                Thread.Sleep(500);
            }
        }

        static void Finished(bool okay, string step)
        {
            if (step != null)
                Console.Error.WriteLine("{0,-50} {1} [  0.001s]", step, okay ? "OKAY" : "FAILED");
            Console.Error.WriteLine("Finished. Total time: 0.051s");
        }

        static int Execute(Host host, Phone phone, string command, List<string> rest)
        {
            switch (command)
            {
                case "getvar":
                    // These answers come from the phone's stored properties and settings or are
                    // fixed here (secure, max-download-size, is-userspace), whereas the real
                    // fastboot asks the bootloader itself, which can report many more variables
                    // than these seven.
                    var vars = new Dictionary<string, string>
                    {
                        { "product", phone.Prop("ro.product.device") },
                        { "serialno", phone.Serial },
                        { "version-bootloader", phone.Prop("ro.bootloader") },
                        { "secure", "yes" },
                        { "unlocked", phone.Get("unlocked", "no") },
                        { "max-download-size", "0x20000000" },
                        { "is-userspace", "no" }
                    };
                    string name = rest.Count > 0 ? rest[0] : "";
                    if (name == "all")
                    {
                        foreach (var v in vars) Console.Error.WriteLine($"(bootloader) {v.Key}:{v.Value}");
                        Console.Error.WriteLine("all:");
                    }
                    else if (vars.TryGetValue(name, out string value))
                        Console.Error.WriteLine($"{name}: {value}");
                    else
                    {
                        Console.Error.WriteLine($"getvar:{name} FAILED (remote: 'GetVar Variable Not found')");
                        Finished(false, null);
                        return 1;
                    }
                    Finished(true, null);
                    return 0;
                case "reboot":
                case "reboot-bootloader":
                case "continue":
                    string target = command == "reboot-bootloader" ? "bootloader" : command == "continue" ? "" : rest.Count > 0 ? rest[0] : "";
                    if (target != "" && target != "bootloader" && target != "recovery" && target != "fastboot")
                    {
                        Console.Error.WriteLine("fastboot: error: Unknown reboot target " + target);
                        return 1;
                    }
                    DeviceShell.Reboot(host, phone, target);
                    Finished(true, command == "continue" ? "Resuming boot" : target == "" ? "Rebooting" : "Rebooting into " + target);
                    return 0;
                // Commands the real fastboot supports beyond the ones above, such as flash, erase
                // or oem, end up here and fail with exit code 1 without touching the phone.
                default:
                    Console.Error.WriteLine("fastboot: usage: unknown command " + command);
                    return 1;
            }
        }
    }
}
