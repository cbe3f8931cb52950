http://pigeon.example/versions/pigeon.1.2.zip
latest
