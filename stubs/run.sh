#!/bin/sh
# 代替 (stand-in): Windows の代わりに、このマシンで AutoRunKiller をビルドして起動するランチャー。
# 構成ファイルの AllUserMenu をこのマシンのフォルダ build/StartUp に向け、表示が無ければ Xvfb の下で mono で起動する。
set -e
cd "$(dirname "$0")/.."
dotnet build src/AutoRunKiller -o build/bin
mkdir -p build/StartUp
sed -i "s|key=\"AllUserMenu\" value=\"[^\"]*\"|key=\"AllUserMenu\" value=\"$PWD/build/StartUp\"|" build/bin/AutoRunKiller.exe.config
if [ -z "$DISPLAY" ]; then
    exec xvfb-run -a mono build/bin/AutoRunKiller.exe
fi
exec mono build/bin/AutoRunKiller.exe
