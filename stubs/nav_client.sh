#!/bin/sh
# Stand-in for a Dynamics NAV installation, for GarsaRa's finsql detection.
# Like NAV's installer, it registers a client folder as a value name (ending in a backslash) under
# HKLM\SOFTWARE\Microsoft\Windows\CurrentVersion\Installer\Folders of Mono's registry ("add"),
# and takes it away again ("remove").
# Usage: sh stubs/nav_client.sh add|remove 'C:\Program Files\Microsoft Dynamics NAV\90\RoleTailored Client\'
NAV_ACTION="$1" NAV_FOLDER="$2" exec csharp -e '
var key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Installer\Folders");
var folder = Environment.GetEnvironmentVariable("NAV_FOLDER");
if (Environment.GetEnvironmentVariable("NAV_ACTION") == "add") key.SetValue(folder, ""); else key.DeleteValue(folder, false);
key.Close();'
