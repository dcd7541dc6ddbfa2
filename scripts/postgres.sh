#!/usr/bin/env bash
# Starts the machine's PostgreSQL when it isn't running (installing Debian's package where it is
# missing) and lets .NET reach it on localhost as postgres/postgres, the default of the
# CUSTOMFIELD_CONNECTION connection string. Run as root.
set -euo pipefail
if ! ls /usr/lib/postgresql/*/bin/postgres >/dev/null 2>&1; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq postgresql >/dev/null
fi
version=$(ls /usr/lib/postgresql | sort -V | tail -n 1)
pg_lsclusters -h | grep -q "^$version main " || pg_createcluster "$version" main >/dev/null
pg_ctlcluster "$version" main status >/dev/null 2>&1 || pg_ctlcluster "$version" main start
su postgres -c "psql -qc \"ALTER USER postgres PASSWORD 'postgres'\""
