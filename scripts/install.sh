#!/usr/bin/env bash
# Installs what the program, its stand-ins and tests need from Debian's packages, when missing.
set -e
packages="locales mono-devel libmono-system-windows-forms4.0-cil libmono-system-data4.0-cil ca-certificates-mono xvfb xauth iputils-ping openssl python3"
if ! dpkg -s $packages >/dev/null 2>&1; then
  apt-get update -q
  DEBIAN_FRONTEND=noninteractive apt-get install -y -q $packages
fi
# the hr-HR culture the program expects, with its UTF-8 character set (Encoding.Default writes the CSV file)
if ! locale -a 2>/dev/null | grep -qi '^hr_HR.utf8$'; then
  sed -i 's/^# *hr_HR.UTF-8 UTF-8/hr_HR.UTF-8 UTF-8/' /etc/locale.gen
  grep -q '^hr_HR.UTF-8 UTF-8' /etc/locale.gen || echo 'hr_HR.UTF-8 UTF-8' >> /etc/locale.gen
  locale-gen > /dev/null
fi
