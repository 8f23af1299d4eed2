#!/bin/sh
# Writes the registry keys that PowerFlashPoint and its SDK read their install folder from, pointing them at install/PowerFlashPoint.
# Mono keeps HKLM in files: /etc/mono/registry/LocalMachine (root) or ~/.mono/registry/LocalMachine, one folder per key
# (its name in lower case), the key's values in values.xml.
set -e
HERE=$(cd "$(dirname "$0")" && pwd)
FOLDER="$HERE/PowerFlashPoint"
if [ -w /etc/mono/registry ] || [ "$(id -u)" = 0 ]; then ROOT=/etc/mono/registry/LocalMachine; else ROOT="$HOME/.mono/registry/LocalMachine"; fi
key() { # key path (lower case, / between names), value name, value
  mkdir -p "$ROOT/$1"
  printf '<values>\n<value name="%s"\ntype="string">%s</value>\n</values>\n' "$2" "$3" > "$ROOT/$1/values.xml"
}
for NODE in software software/wow6432node; do
  # InstallFolder of PowerFlashPoint (013 ProductManagement), its SDK (025 PowerFlashPointGeneralClass, the activation
  # folder) and the SDK's converter (013 PFPConverter): the folder that holds Templates and SupportFiles
  key "$NODE/zendavik/powerflashpoint" InstallFolder "$FOLDER"
  key "$NODE/zendavik/powerflashpointsdk" InstallFolder "$FOLDER"
  key "$NODE/zendavik/pfconverter" InstallFolder "$FOLDER"
done
echo "registry: $ROOT -> $FOLDER"
# The add-in's user settings (%APPDATA%\PowerFlashPoint\Settings.xml; Mono's ApplicationData is ~/.config), as the installer leaves them
SETTINGS="${XDG_CONFIG_HOME:-$HOME/.config}/PowerFlashPoint"
[ -f "$SETTINGS/Settings.xml" ] || { mkdir -p "$SETTINGS" && cp "$FOLDER/SupportFiles/Settings.xml" "$SETTINGS/"; }
