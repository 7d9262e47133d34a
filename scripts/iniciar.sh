#!/usr/bin/env bash
# Starts MariaDB (scripts/banco.sh), the stand-in services of stubs/ on 127.0.0.1:5090 and the
# program on http://127.0.0.1:5000; once the seed has run, points the API_ENDERECO parameter at
# the stand-in's CEP service.
set -e
cd "$(dirname "$0")/.."
bash scripts/banco.sh
dotnet build stubs -v q -nologo >/dev/null
dotnet stubs/bin/Debug/net10.0/Stubs.dll --urls http://127.0.0.1:5090 &
STUBS=$!
trap 'kill $STUBS 2>/dev/null' EXIT
(cd src && dotnet run --urls http://127.0.0.1:5000) &
PROGRAMA=$!
until curl -sf -o /dev/null http://127.0.0.1:5000/Conta/Login; do
  kill -0 $PROGRAMA 2>/dev/null || exit 1
  sleep 1
done
mariadb transportadora -e "SET @valor = 'url=http://127.0.0.1:5090/ws/;endpoint=<cep>/json;', @id = 1;
  PREPARE s FROM 'UPDATE Parametro SET valor = ? WHERE idParametro = ?'; EXECUTE s USING @valor, @id;"
echo "TransportadoraWeb: http://127.0.0.1:5000 (admin / admin)"
wait $PROGRAMA
