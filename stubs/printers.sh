#!/usr/bin/env bash
# Stand-in for the label printers: CUPS queues with the cups-pdf backend. Starts cupsd when it isn't
# running and creates each queue named on the command line; queue Q keeps each job as its own PDF
# in /var/spool/cups-pdf/Q. Run as root: bash stubs/printers.sh LABEL1 [LABEL2 ...]
set -e
if ! lpstat -r 2>/dev/null | grep -qx 'scheduler is running'; then
  cupsd
  for i in $(seq 50); do lpstat -r 2>/dev/null | grep -qx 'scheduler is running' && break; sleep 0.2; done
fi
for q in "$@"; do
  mkdir -p "/var/spool/cups-pdf/$q"
  printf 'Out /var/spool/cups-pdf/%s\nLabel 2\n' "$q" > "/etc/cups/cups-pdf-$q.conf"
  lpadmin -p "$q" -v "cups-pdf:/$q" -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd -E 2>/dev/null
done
