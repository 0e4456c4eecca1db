#!/usr/bin/env bash
# ./mellalin.sh start : compila, levanta el back end (stubs/), fastcgi-mono-server4 y nginx en 127.0.0.1
#                       y espera; Ctrl+C detiene lo que levanto.
# ./mellalin.sh test  : compila, levanta lo mismo, corre las pruebas y lo detiene.
set -euo pipefail
cd "$(dirname "$0")"
raiz=$PWD
pids=()

detener() {
    for pid in "${pids[@]}"; do kill "$pid" 2>/dev/null || true; done
    if [ -f tmp/nginx.pid ]; then kill "$(cat tmp/nginx.pid)" 2>/dev/null || true; fi
}

iniciar() {
    dotnet build MELLALIN.slnx
    mkdir -p tmp
    rm -f tmp/errores.log
    (cd stubs && exec dotnet bin/Debug/net10.0/Backend.dll --urls http://127.0.0.1:5080 --log "$raiz/tmp/errores.log") > tmp/backend.log 2>&1 &
    pids+=($!)
    MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$raiz/src" /socket=tcp:127.0.0.1:9000 > tmp/fastcgi.log 2>&1 &
    pids+=($!)
    nginx -p "$raiz/" -c conf/nginx.conf
    # la primera pagina compila el sitio: se espera hasta que responda
    for _ in $(seq 1 120); do
        if curl -sf -o /dev/null http://127.0.0.1:5080/api/sexo && curl -sf -o /dev/null http://127.0.0.1:8080/Login.aspx; then return 0; fi
        sleep 1
    done
    echo "MELLALIN no respondio en 127.0.0.1:8080" >&2
    return 1
}

trap detener EXIT
case "${1:-start}" in
    start)
        iniciar
        echo "MELLALIN en http://127.0.0.1:8080/Login.aspx (usuario admin, clave admin). Ctrl+C para detener."
        wait
        ;;
    test)
        iniciar
        dotnet test tests --no-build
        ;;
    *)
        echo "uso: $0 [start|test]" >&2
        exit 2
        ;;
esac
