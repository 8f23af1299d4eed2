#!/bin/sh
# Writes the registry keys that the products read their install folder from, pointing them at install/Html5Point and
# install/PowerFlashPoint.
# Mono keeps HKLM in files: /etc/mono/registry/LocalMachine (root) or ~/.mono/registry/LocalMachine, one folder per key
# (its name in lower case), the key's values in values.xml.
set -e
HERE=$(cd "$(dirname "$0")" && pwd)
HTML5="$HERE/Html5Point"
PFP="$HERE/PowerFlashPoint"
if [ -n "${MONO_REGISTRY_PATH:-}" ]; then ROOT="$MONO_REGISTRY_PATH/LocalMachine"
elif [ -w /etc/mono/registry ] || [ "$(id -u)" = 0 ]; then ROOT=/etc/mono/registry/LocalMachine; else ROOT="$HOME/.mono/registry/LocalMachine"; fi
key() { # key path (lower case, / between names), value name, value
  mkdir -p "$ROOT/$1"
  printf '<values>\n<value name="%s"\ntype="string">%s</value>\n</values>\n' "$2" "$3" > "$ROOT/$1/values.xml"
}
for NODE in software software/wow6432node; do
  # InstallFolder (Common.GetInstallFolderPath): the folder that holds HTML5Point/SupportFiles
  key "$NODE/zendavik/html5pointsdk" InstallFolder "$HTML5"
  # InstallFolder of the add-in (026 GetInstallPath, CopySettingsXml): the same folder
  key "$NODE/zendavik/html5point" InstallFolder "$HTML5"
  # CommonApplicationData (ProductActivationHelper.ReadInstallPath): its data folder HTML5Point/SupportFiles is the same
  key "$NODE/microsoft/windows/currentversion" CommonApplicationData "$HTML5"
  # InstallFolder of PowerFlashPoint (013 ProductManagement), its SDK (025 PowerFlashPointGeneralClass, the activation
  # folder) and the SDK's converter (013 PFPConverter): the folder that holds Templates and SupportFiles
  key "$NODE/zendavik/powerflashpoint" InstallFolder "$PFP"
  key "$NODE/zendavik/powerflashpointsdk" InstallFolder "$PFP"
  key "$NODE/zendavik/pfconverter" InstallFolder "$PFP"
done
echo "registry: $ROOT -> $HTML5, $PFP"
# The add-in's user settings (%APPDATA%\PowerFlashPoint\Settings.xml; Mono's ApplicationData is ~/.config), as the installer leaves them
SETTINGS="${XDG_CONFIG_HOME:-$HOME/.config}/PowerFlashPoint"
[ -f "$SETTINGS/Settings.xml" ] || { mkdir -p "$SETTINGS" && cp "$PFP/SupportFiles/Settings.xml" "$SETTINGS/"; }
