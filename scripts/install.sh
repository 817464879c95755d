#!/usr/bin/env bash
# Installs what the program, its stand-ins and tests need from Debian's packages, when missing.
set -e
packages="mono-devel libmono-system-windows-forms4.0-cil libmono-system-data4.0-cil ca-certificates-mono xvfb xauth iputils-ping openssl python3"
if ! dpkg -s $packages >/dev/null 2>&1; then
  apt-get update -q
  DEBIAN_FRONTEND=noninteractive apt-get install -y -q $packages
fi
