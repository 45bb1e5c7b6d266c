#!/usr/bin/env bash
# Запуск программы Kamerton с заглушкой изделия вместо оборудования:
#   stubs/start.sh [файл-концентратора ...]     (без аргументов - stubs/hubs/example.txt)
# Каждый файл концентратора получает свой порт /dev/ttyUSB<n> (socat: псевдотерминал
# <-> заглушка IrBus), программа идёт под Mono с библиотекой modemlines.so.
# Нужен root (ссылки в /dev). По окончании программы заглушки останавливаются.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
top=$(dirname "$here")
[ $# -gt 0 ] || set -- "$here/hubs/example.txt"

shim=$here/modemlines.so
[ -f "$shim" ] || gcc -shared -fPIC -o "$shim" "$here/modemlines.c" -ldl
exe=$top/src/Kamerton/bin/Debug/net48/Kamerton.exe
irbus=$here/IrBus/bin/Debug/net48/IrBus.exe
if [ ! -f "$exe" ] || [ ! -f "$irbus" ]; then dotnet build "$top/Kamerton.sln"; fi

pids=()
links=()
stop() {
    [ ${#pids[@]} -eq 0 ] || kill "${pids[@]}" 2>/dev/null || true
    [ ${#links[@]} -eq 0 ] || rm -f "${links[@]}"
}
trap stop EXIT

n=0
for hub in "$@"; do
    while [ -e "/dev/ttyUSB$n" ]; do n=$((n + 1)); done
    link=/dev/ttyUSB$n
    socat "PTY,link=$link,raw,echo=0" "EXEC:mono $irbus $(realpath "$hub")" &
    pids+=($!)
    links+=("$link")
    for _ in $(seq 50); do [ -e "$link" ] && break; sleep 0.1; done
done

cd "$(dirname "$exe")"
LD_PRELOAD=$shim MONO_IOMAP=all mono "$exe"
