#!/bin/sh
# Writes the placeholder media into data/ (or the folder given): every sound named in
# Game.soundFiles as the same second of silence (Ogg Vorbis, mono, 22050 Hz), and the blank
# splash/blank.png and ZALDELIX_logo.png. Needs Debian's vorbis-tools and imagemagick.
# Run from the repo root: sh tools/make_media.sh [data]
set -e
out=${1:-data}
mkdir -p "$out/splash"
head -c 44100 /dev/zero | oggenc -Q -r -B 16 -C 1 -R 22050 -s 1 -o "$out/silence.tmp" -
for f in $(sed -n '/soundFiles = new string/,/^};/p' src/Game.cs | grep -o '"[^"]*\.ogg"' | tr -d '"'); do
	cp "$out/silence.tmp" "$out/$f"
done
rm "$out/silence.tmp"
convert -size 320x240 xc:none -define png:exclude-chunks=date,time "PNG32:$out/splash/blank.png"
convert -size 256x128 xc:none -define png:exclude-chunks=date,time "PNG32:$out/ZALDELIX_logo.png"
