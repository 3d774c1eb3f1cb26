"""Turns a unit calibration's log folder into its HTML report.

Usage: generate_html_report.py <calibration log file>

The log file (PQvision's calibration file) holds one "address,name,value," row per parameter, a
"log," row, then the log text. Its lines read "time, level, text" or "time, text"; the Summary
entries carry the report's tables as "section | field | field ...". The parameters read before the
calibration come from PreviousParameterDataBeforeCalibration.csv in the same folder, when it holds
parameter rows. The report is written beside the log file, under its name with the .html extension.
"""
import html
import os
import sys

SECTIONS = [
    ("Summary", ["Item", "Value"]),
    ("Filter Info", ["Group", "Item", "Value"]),
    ("Calibration Data", ["Address", "Name", "Value"]),
    ("Programming Data", ["Address", "Description", "Default", "Current", "New"]),
    ("Metering Recheck", ["Check", "Quantity", "Phase", "Measured", "Reference", "Difference", "Result"]),
]


def read_parameters(lines):
    rows = []
    for line in lines:
        fields = line.split(",")
        if len(fields) >= 3 and fields[0].strip().isdigit():
            rows.append((fields[0].strip(), fields[1].strip(), fields[2].strip()))
    return rows


def read_log_file(path):
    with open(path, encoding="utf-8-sig", errors="replace") as f:
        lines = f.read().splitlines()
    end = lines.index("log,") if "log," in lines else len(lines)
    return read_parameters(lines[:end]), lines[end + 1:]


def report_rows(log_lines):
    rows = {name: [] for name, _ in SECTIONS}
    for line in log_lines:
        parts = line.split(", ", 2)
        if len(parts) == 3 and parts[1] == "Summary":
            fields = parts[2].split(" | ")
            if fields[0] in rows:
                rows[fields[0]].append(fields[1:])
    return rows


def table(headers, rows, classes=None):
    out = ["<table><tr>" + "".join("<th>%s</th>" % html.escape(h) for h in headers) + "</tr>"]
    for i, row in enumerate(rows):
        css = ' class="%s"' % classes[i] if classes and classes[i] else ""
        out.append("<tr%s>" % css + "".join("<td>%s</td>" % html.escape(str(c)) for c in row) + "</tr>")
    return "\n".join(out) + "</table>"


def build(log_path):
    folder = os.path.dirname(os.path.abspath(log_path))
    parameters, log_lines = read_log_file(log_path)
    previous = {}
    previous_path = os.path.join(folder, "PreviousParameterDataBeforeCalibration.csv")
    if os.path.exists(previous_path):
        with open(previous_path, encoding="utf-8-sig", errors="replace") as f:
            previous = {a: v for a, _, v in read_parameters(f.read().splitlines())}
    rows = report_rows(log_lines)
    summary = dict((r[0], r[1]) for r in rows["Summary"] if len(r) >= 2)
    title = "Unit Calibration Report - %s" % summary.get("Filter Serial Number", os.path.basename(log_path))

    body = ["<h1>%s</h1>" % html.escape(title)]
    for name, headers in SECTIONS:
        if rows[name]:
            classes = None
            if name == "Metering Recheck":
                classes = ["fail" if r[-1] != "Pass" else "pass" for r in rows[name]]
            body.append("<h2>%s</h2>" % name + table(headers, rows[name], classes))
    if parameters:
        param_rows = [(a, n, previous.get(a, ""), v) for a, n, v in parameters]
        classes = ["changed" if previous and previous.get(a) not in (None, v) else "" for a, _, v in parameters]
        body.append("<h2>Parameters</h2>" + table(["Address", "Name", "Before Calibration", "After Calibration"], param_rows, classes))
    body.append("<h2>Log</h2><pre>%s</pre>" % html.escape("\n".join(log_lines)))

    style = ("body{font-family:Segoe UI,Arial,sans-serif;margin:20px}table{border-collapse:collapse;margin-bottom:16px}"
             "th,td{border:1px solid #999;padding:3px 8px;text-align:left}th{background:#ddd}"
             ".pass td{background:#c8f0c8}.fail td{background:#f4c0c0}.changed td{background:#fff3b0}"
             "pre{background:#f4f4f4;padding:8px;white-space:pre-wrap}")
    page = ("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>%s</title><style>%s</style></head>\n<body>\n%s\n</body></html>\n"
            % (html.escape(title), style, "\n".join(body)))
    html_path = os.path.splitext(log_path)[0] + ".html"
    with open(html_path, "w", encoding="utf-8") as f:
        f.write(page)
    return html_path


if __name__ == "__main__":
    if len(sys.argv) != 2:
        sys.exit(__doc__)
    print(build(sys.argv[1]))
