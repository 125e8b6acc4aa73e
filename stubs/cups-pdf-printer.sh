#!/bin/bash
# Stand-in for a printer: CUPS with its cups-pdf virtual printer as the default printer.
# Each printed page lands as a PDF file in the folder PDF of the printing user's home.
set -e
need=""
for p in cups printer-driver-cups-pdf; do
	dpkg -s $p >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
	apt-get update -q
	DEBIAN_FRONTEND=noninteractive apt-get install -y -q $need
fi
lpstat -r | grep -q "is running" || cupsd
lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d PDF
