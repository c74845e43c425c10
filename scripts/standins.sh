#!/usr/bin/env bash
# Starts or stops the stand-ins the tests and the example talk to (build the solution first):
# the SQL Server stand-in on 127.0.0.1:14330, with a new database made from the DAL's schema.
# Logs and the database go to .standins/.
#   bash scripts/standins.sh start | stop
set -u
cd "$(dirname "$0")/.."
dir=.standins
case "${1:-}" in
  start)
    bash "$0" stop
    mkdir -p $dir
    mono stubs/SqlServer/bin/Debug/net48/SqlServerStandIn.exe 14330 001_AlneliaServerSideDAL/sql/Alnelia.sql $dir/alnelia.db > $dir/sqlserver.log 2>&1 &
    echo $! > $dir/sqlserver.pid
    for i in $(seq 1 100); do
      grep -q listening $dir/sqlserver.log && exit 0
      kill -0 "$(cat $dir/sqlserver.pid)" 2>/dev/null || break
      sleep 0.1
    done
    echo "the SQL Server stand-in did not start:"; cat $dir/sqlserver.log; exit 1 ;;
  stop)
    for pid in $dir/*.pid; do
      [ -f "$pid" ] && kill "$(cat "$pid")" 2>/dev/null; rm -f "$pid"
    done; exit 0 ;;
  *) echo "usage: $0 start|stop"; exit 2 ;;
esac
