# Installs or removes the ELVILIX add-on in CorelDRAW, run elevated by the setup (RunAddonScript).
#   -Source    the folder the setup extracted the add-on files to
#   -Log       where the outcome is written; a line with ERRO marks a failure
#   -Versions  the CorelDRAW version keys to install into, e.g. "27.0,24.0"
#   -Remove    removes the add-on from every CorelDRAW found instead
# The plug-in and its icons go to Draw\Plugins64, AppUI.xslt and config.xml to Draw\Addons\ElvilixAddon.
param(
    [string]$Source,
    [string]$Log,
    [string]$Versions = "",
    [switch]$Remove
)

$root = "HKLM:\SOFTWARE\Corel\CorelDRAW"
$plugins = @("ElvilixAddon.cpg", "ElvilixIcons.dll")
$addon = @("AppUI.xslt", "config.xml")

function Draw-Folder([string]$key) {
    $data = Get-ItemProperty -Path (Join-Path $root $key) -ErrorAction Stop
    $folder = $data.ProgramsDir
    if (-not $folder) { $folder = $data.Destination }
    return Join-Path (Split-Path $folder.TrimEnd('\') -Parent) "Draw"
}

try {
    Set-Content -Path $Log -Value "" -Encoding UTF8
    if ($Remove) { $keys = Get-ChildItem $root | ForEach-Object { $_.PSChildName } }
    else { $keys = $Versions.Split(",") | Where-Object { $_ } }
    foreach ($key in $keys) {
        $draw = Draw-Folder $key
        $target = Join-Path $draw "Addons\ElvilixAddon"
        if ($Remove) {
            foreach ($name in $plugins) { Remove-Item (Join-Path $draw "Plugins64\$name") -Force -ErrorAction SilentlyContinue }
            Remove-Item $target -Recurse -Force -ErrorAction SilentlyContinue
            Add-Content -Path $Log -Value "OK: removido de $key"
        }
        else {
            New-Item -ItemType Directory -Path $target -Force | Out-Null
            foreach ($name in $plugins) { Copy-Item (Join-Path $Source $name) (Join-Path $draw "Plugins64") -Force -ErrorAction Stop }
            foreach ($name in $addon) { Copy-Item (Join-Path $Source $name) $target -Force -ErrorAction Stop }
            Add-Content -Path $Log -Value "OK: instalado em $key"
        }
    }
}
catch {
    Add-Content -Path $Log -Value ("ERRO: " + $_.Exception.Message)
    exit 1
}
