#!/usr/bin/env bash
# Builds the stand-ins and starts them on this machine only: the mail server (stubs/Smtp) on 127.0.0.1:587, saving mail
# to run/mail and trusted through its certificate for localhost, and, with "sql", the SQL Server stand-in (stubs/SqlServer)
# on 127.0.0.1:1433 with the databases in run/data (made from db/ and the demo data when missing).
# Source it: it leaves their process ids in STAND_INS.
set -e
root=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
mkdir -p "$root/run/C:"
dotnet build "$root/stubs/SqlServer" -nologo -v q
python3 "$root/stubs/Smtp/smtp_server.py" "$root/run/mail" > "$root/run/smtp.log" 2>&1 &
STAND_INS=$!
for i in $(seq 50); do grep -q listening "$root/run/smtp.log" && break; sleep 0.2; done
cp "$root/run/mail/localhost.crt" /usr/local/share/ca-certificates/welvilio-smtp.crt
update-ca-certificates --fresh > /dev/null 2>&1
if [ "$1" = sql ]; then
  dotnet "$root/stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll" "$root/run/data" "$root/db" "$root/stubs/SqlServer/demo" > "$root/run/sql.log" 2>&1 &
  STAND_INS="$STAND_INS $!"
  for i in $(seq 50); do grep -q listening "$root/run/sql.log" && break; sleep 0.2; done
fi
set +e
