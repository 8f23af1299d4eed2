#!/bin/sh
# Writes the registry keys that the Html5Point SDK reads its install folder from, pointing them at install/Html5Point.
# Mono keeps HKLM in files: /etc/mono/registry/LocalMachine (root) or ~/.mono/registry/LocalMachine, one folder per key
# (its name in lower case), the key's values in values.xml.
set -e
HERE=$(cd "$(dirname "$0")" && pwd)
FOLDER="$HERE/Html5Point"
if [ -w /etc/mono/registry ] || [ "$(id -u)" = 0 ]; then ROOT=/etc/mono/registry/LocalMachine; else ROOT="$HOME/.mono/registry/LocalMachine"; fi
key() { # key path (lower case, / between names), value name, value
  mkdir -p "$ROOT/$1"
  printf '<values>\n<value name="%s"\ntype="string">%s</value>\n</values>\n' "$2" "$3" > "$ROOT/$1/values.xml"
}
for NODE in software software/wow6432node; do
  # InstallFolder (Common.GetInstallFolderPath): the folder that holds HTML5Point/SupportFiles
  key "$NODE/zendavik/html5pointsdk" InstallFolder "$FOLDER"
  # InstallFolder of the add-in (026 GetInstallPath, CopySettingsXml): the same folder
  key "$NODE/zendavik/html5point" InstallFolder "$FOLDER"
  # CommonApplicationData (ProductActivationHelper.ReadInstallPath): its data folder HTML5Point/SupportFiles is the same
  key "$NODE/microsoft/windows/currentversion" CommonApplicationData "$FOLDER"
done
echo "registry: $ROOT -> $FOLDER"
