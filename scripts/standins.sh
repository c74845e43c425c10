#!/usr/bin/env bash
# Starts or stops the stand-ins the tests and the example talk to (build the solution first):
# the SQL Server stand-in on 127.0.0.1:14330, with a new database made from the DAL's schema, and
# the SMS and push gateway stand-in on 127.0.0.1:18900. Logs and the database go to .standins/.
#   bash scripts/standins.sh start | stop
set -u
cd "$(dirname "$0")/.."
dir=.standins
launch() { # name, then the program and its arguments
  local name=$1; shift
  mono "$@" > $dir/$name.log 2>&1 &
  echo $! > $dir/$name.pid
  for i in $(seq 1 100); do
    grep -q listening $dir/$name.log && return 0
    kill -0 "$(cat $dir/$name.pid)" 2>/dev/null || break
    sleep 0.1
  done
  echo "the $name stand-in did not start:"; cat $dir/$name.log; return 1
}
case "${1:-}" in
  start)
    bash "$0" stop
    mkdir -p $dir
    launch sqlserver stubs/SqlServer/bin/Debug/net48/SqlServerStandIn.exe 14330 001_AlneliaServerSideDAL/sql/Alnelia.sql $dir/alnelia.db &&
      launch gateway stubs/Gateway/bin/Debug/net48/GatewayStandIn.exe 18900 ;;
  stop)
    for pid in $dir/*.pid; do
      [ -f "$pid" ] && kill "$(cat "$pid")" 2>/dev/null; rm -f "$pid"
    done; exit 0 ;;
  *) echo "usage: $0 start|stop"; exit 2 ;;
esac
